namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSwitchMultilevel.
  /// </summary>
  public class cmdSwitchMultilevel
  {
    public cmdSwitchMultilevel()
    {
    }
    /// <summary>
    /// Current SWITCH_MULTILEVEL class version.
    /// </summary>
    public const byte SWITCH_MULTILEVEL_VERSION_V2 = 0x02;

    // SWITCH_MULTILEVEL Command ids
    public enum cmds : int
    {
      SWITCH_MULTILEVEL_START_LEVEL_CHANGE	= 0x04,
      SWITCH_MULTILEVEL_SET				      = 0x01,
      SWITCH_MULTILEVEL_REPORT			    = 0x03,
      // Direction bit in SWITCH_MULTILEVEL_START_LEVEL_CHANGE command.
      // Cleared when level is increasing; otherwise set.
      // To be used inside "startLevelChange" command handling.
      SWITCH_MULTILEVEL_DOWN_BIT			    = 0x40,
      SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE	= 0x05,
      SWITCH_MULTILEVEL_GET				      = 0x02,
      // Mask of direction bits in SWITCH_MULTILEVEL_START_LEVEL_CHANGE command.
      // To be used inside "startLevelChange" command handling, in order to determine
      // if any direction of switch level increasing/decreasing has been specified.
      SWITCH_MULTILEVEL_LEVEL_CHANGE_MASK	= 0xC0
    }

    // For backwards compatibility
    public const cmds SWITCH_MULTILEVEL_START_LEVEL_CHANGE = cmds.SWITCH_MULTILEVEL_START_LEVEL_CHANGE;
    public const cmds SWITCH_MULTILEVEL_SET					= cmds.SWITCH_MULTILEVEL_SET				;
    public const cmds SWITCH_MULTILEVEL_REPORT				= cmds.SWITCH_MULTILEVEL_REPORT			;
    public const cmds SWITCH_MULTILEVEL_DOWN_BIT			= cmds.SWITCH_MULTILEVEL_DOWN_BIT		;
    public const cmds SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE	= cmds.SWITCH_MULTILEVEL_STOP_LEVEL_CHANGE;
    public const cmds SWITCH_MULTILEVEL_GET					= cmds.SWITCH_MULTILEVEL_GET				;
    public const cmds SWITCH_MULTILEVEL_LEVEL_CHANGE_MASK	= cmds.SWITCH_MULTILEVEL_LEVEL_CHANGE_MASK;
  }
}
