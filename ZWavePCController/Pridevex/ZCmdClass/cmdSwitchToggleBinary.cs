namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSwitchToggleBinary.
  /// </summary>
  public class cmdSwitchToggleBinary
  {
    public cmdSwitchToggleBinary()
    {
    }
    /// <summary>
    /// Current SWITCH_TOGGLE_BINARY class version.
    /// </summary>
    public const byte SWITCH_TOGGLE_BINARY_VERSION = 0x01;

    // SWITCH_TOGGLE_BINARY command ids
    public enum cmds : int
    {
      /// <summary>
      /// The toggle classes reuse the same SET, GET and REPORT numbering as their non-toggle
      /// counterparts. Only the command class byte tells them apart.
      /// </summary>
      SWITCH_TOGGLE_BINARY_SET    = 0x01,
      SWITCH_TOGGLE_BINARY_REPORT = 0x03, 
      SWITCH_TOGGLE_BINARY_GET    = 0x02,  
    }

    // For backwards compatibility
    public const cmds SWITCH_TOGGLE_BINARY_SET    = cmds.SWITCH_TOGGLE_BINARY_SET   ;
    public const cmds SWITCH_TOGGLE_BINARY_REPORT = cmds.SWITCH_TOGGLE_BINARY_REPORT ;
    public const cmds SWITCH_TOGGLE_BINARY_GET    = cmds.SWITCH_TOGGLE_BINARY_GET   ;
  }
}
