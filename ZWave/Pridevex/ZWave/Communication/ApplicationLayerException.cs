using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// Indicates an exception in the application layer of a the Pridevex ZWave library.
    /// </summary>
    public class ApplicationLayerException : Exception
    {
      /// <summary>
      /// Constructor fro the ApplicationLayerException class.
      /// </summary>
      public ApplicationLayerException()
        : base()
      {
      }

      /// <summary>
      /// Constructor for the ApplicationLayerException class.
      /// </summary>
      /// <param name="describe">A description of the exception.</param>
      public ApplicationLayerException(string describe)
        : base(describe)
      {
      }

      /// <summary>
      /// Constructor for the ApplicationLayerException class.
      /// </summary>
      /// <param name="describe">A description of the exception.</param>
      /// <param name="innerException">A inner exception.</param>
      public ApplicationLayerException(string describe, Exception innerException)
        : base(describe, innerException)
      {
      }
    }
}
