using System;

namespace Pridevex.ZWave.Communication
{

	/// <summary> 
	/// The <i>FrameLayerException</i> will be thrown when an exception 
	/// occur in the Frame layer.
	/// </summary>
	public class FrameLayerException : Exception
	{
		/// <summary> 
		/// Creates a new instance of the <i>FrameLayerException</i> class.
		/// </summary>
		public FrameLayerException() : base()
		{
		}

		/// <summary>
		/// Creates a new instance of the <i>FrameLayerException</i> class
		/// with the specified message.
		/// </summary>
		/// <param name = "describe">An informative string describing the 
		/// reason for the exception</param>
		public FrameLayerException(string describe) : base(describe)
		{
		}

		/// <summary>
		/// Creates a new instance of the <i>FrameLayerException</i> class with the 
		/// specified message and exception reference.
		/// </summary>
		/// <param name = "describe">An informative string describing the 
		/// reason for the exception</param>
		/// <param name = "innerException">A reference to an inner exception</param>
		public FrameLayerException(string describe, Exception innerException)
			: base(describe, innerException)
		{
		}
	}
}
