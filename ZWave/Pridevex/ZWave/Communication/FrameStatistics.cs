using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// Contains statistics for the Frame layer.
	/// </summary>
	public class FrameStatistics
	{
		/// <summary> Transmitted ACKs </summary>
		public int transmittedAcks = 0;
		/// <summary> Transmitted NAKs </summary>
		public int transmittedNaks = 0;
		/// <summary> Received ACKs </summary>
		public int receivedAcks = 0;
		/// <summary> Received NAKs </summary>
		public int receivedNaks = 0;
		/// <summary> Transmitted Frames </summary>
		public int transmittedFrames = 0;
		/// <summary> Received Frames </summary>
		public int receivedFrames = 0;
		/// <summary> Retransmitted frames </summary>
		public int retransmittedFrames = 0;
		/// <summary> Dropped Frames </summary>
		public int droppedFrames = 0;

		/// <summary>
		/// Creates a new instance of the <i>FrameStatistics</i> class.
		/// </summary>
		public FrameStatistics()
		{
		}

		/// <summary>
		/// Creates a new instance of the <i>FrameStatistics</i> class with 
		/// the specified values.
		/// </summary>
		/// <param name = "stats">The initial values for the FrameStatistics object</param>
		public FrameStatistics(FrameStatistics stats)
		{
			// A null source fails at once with the parameter named, rather than with a null
			// reference on the first field read.
			if (stats == null)
				throw new ArgumentNullException("stats");
			// Each counter is copied by value, so later changes to the source object do not show
			// up in this snapshot, and changes to the snapshot do not reach the source.
			transmittedAcks = stats.transmittedAcks;
			transmittedNaks = stats.transmittedNaks;
			receivedAcks = stats.receivedAcks;
			receivedNaks = stats.receivedNaks;
			transmittedFrames = stats.transmittedFrames;
			receivedFrames = stats.receivedFrames;
			retransmittedFrames = stats.retransmittedFrames;
			droppedFrames = stats.droppedFrames;
		}
	}
}
