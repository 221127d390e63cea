/*
 * Names the five SWITCH_TOGGLE_MULTILEVEL command ids and the class version, with class-level
 * constants repeating each cmds member.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSwitchToggleMultilevel.
  /// </summary>
  public class cmdSwitchToggleMultilevel
  {
    public cmdSwitchToggleMultilevel()
    {
    }
    /// <summary>
    /// Current SWITCH_TOGGLE_MULTILEVEL class version.
    /// </summary>
    public const byte SWITCH_TOGGLE_MULTILEVEL_VERSION = 0x01;

    // SWITCH_TOGGLE_MULTILEVEL command ids
    public enum cmds : int
    {
      /// <summary>
      /// Ids run 0x01 SET, 0x02 GET and 0x03 REPORT, then 0x04 START and 0x05 STOP level change.
      /// Unlike cmdSwitchMultilevel, this enum holds no direction bit or mask values.
      /// </summary>
      SWITCH_TOGGLE_MULTILEVEL_START_LEVEL_CHANGE	= 0x04,
		  SWITCH_TOGGLE_MULTILEVEL_SET				        = 0x01,
		  SWITCH_TOGGLE_MULTILEVEL_REPORT			        = 0x03,
		  SWITCH_TOGGLE_MULTILEVEL_STOP_LEVEL_CHANGE	= 0x05,
		  SWITCH_TOGGLE_MULTILEVEL_GET				        = 0x02,
      }

    // For backwards compatibility
    public const cmds SWITCH_TOGGLE_MULTILEVEL_START_LEVEL_CHANGE = cmds.SWITCH_TOGGLE_MULTILEVEL_START_LEVEL_CHANGE  ;
    public const cmds SWITCH_TOGGLE_MULTILEVEL_SET                = cmds.SWITCH_TOGGLE_MULTILEVEL_SET                 ;
    public const cmds SWITCH_TOGGLE_MULTILEVEL_REPORT             = cmds.SWITCH_TOGGLE_MULTILEVEL_REPORT              ;
    public const cmds SWITCH_TOGGLE_MULTILEVEL_STOP_LEVEL_CHANGE  = cmds.SWITCH_TOGGLE_MULTILEVEL_STOP_LEVEL_CHANGE   ;
    /// <summary>
    /// There are five constants, one per enum member. A member added to cmds is reachable by a
    /// class-level name only after a matching line is added here.
    /// </summary>
    public const cmds SWITCH_TOGGLE_MULTILEVEL_GET                = cmds.SWITCH_TOGGLE_MULTILEVEL_GET                 ;
  }
}
