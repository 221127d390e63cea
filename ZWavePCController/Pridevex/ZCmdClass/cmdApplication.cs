namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdApplication.
  /// </summary>
  public class cmdApplication
  {
    public cmdApplication()
    {
    }

    /// <summary>
    /// Current class version.
    /// </summary>
    public const byte APPLICATION_VERSION = 1;

    /// <summary>
    /// Commands for the Application class.
    /// </summary>
    public enum cmds : int
    {
      /// <summary>
      /// Both ids are replies a node sends when it cannot act on a request right away or refuses
      /// it.
      /// </summary>
      APPLICATION_STATUS_BUSY			= 0x01,
      APPLICATION_REJECTED_REQUEST	= 0x02,
    }

    // For backwards compatibility
    public const cmds APPLICATION_STATUS_BUSY			 = cmds.APPLICATION_STATUS_BUSY;
    public const cmds APPLICATION_REJECTED_REQUEST = cmds.APPLICATION_REJECTED_REQUEST;
  }
}
