namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSwitchBinary.
  /// </summary>
  public class cmdSwitchBinary
  {
    public cmdSwitchBinary()
    {
    }
    /// <summary>
    /// Current SWITCH_BINARY class version.
    /// </summary>
    public const byte SWITCH_BINARY_VERSION = 0x01;

    // SWITCH_BINARY command ids
    public enum cmds : int
    {
      /// <summary>
      /// Ids follow the shared pattern of SET 0x01, GET 0x02 and REPORT 0x03 used by the switch and
      /// basic classes here.
      /// </summary>
      SWITCH_BINARY_SET		= 0x01,
      SWITCH_BINARY_REPORT	= 0x03,
      /// <summary>
      /// SWITCHED_ON and SWITCHED_OFF are state values carried in SET and REPORT, not command ids,
      /// so OFF shares 0x00 with no command.
      /// </summary>
      SWITCHED_ON				    = 0xFF,
      SWITCHED_OFF			    = 0x00,
      SWITCH_BINARY_GET		  = 0x02
    }

    // For backwards compatibility
    public const cmds SWITCH_BINARY_SET			    = cmds.SWITCH_BINARY_SET;
    public const cmds SWITCH_BINARY_REPORT		  = cmds.SWITCH_BINARY_REPORT;
    public const cmds SWITCHED_ON					    = cmds.SWITCHED_ON;
    public const cmds SWITCHED_OFF				      = cmds.SWITCHED_OFF;
    public const cmds SWITCH_BINARY_GET				  = cmds.SWITCH_BINARY_GET;
  }
}
