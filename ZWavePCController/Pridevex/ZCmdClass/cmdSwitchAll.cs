/*
 * Names the SWITCH_ALL command ids, the class version and the two values 0xFF and 0x00, with
 * class-level constants repeating each member of cmds.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSwitchAll.
  /// </summary>
  public class cmdSwitchAll
  {
    public cmdSwitchAll()
    {
    }

    /// <summary>
    /// Current SWITCH_ALL class version.
    /// </summary>
    public const byte SWITCH_ALL_VERSION = 0x01;

    // SWITCH_ALL command ids
    public enum cmds: int
    {
      SWITCH_ALL_ON					  = 0x04,
      SWITCH_ALL_SET			    = 0x01,
      SWITCH_ALL_REPORT			  = 0x03,
      /// <summary>
      /// ENABLE_ON_OFF (0xFF) and EXCLUDE_ON_OFF (0x00) lie outside the command range 0x01 to 0x05
      /// but sit in cmds beside the ids.
      /// </summary>
      SWITCH_ALL_ENABLE_ON_OFF	= 0xFF,
      SWITCH_ALL_OFF			    = 0x05,
      SWITCH_ALL_GET			    = 0x02,
      SWITCH_ALL_EXCLUDE_ON_OFF = 0x00
    }

    // For backwards compatibility
    public const cmds SWITCH_ALL_ON						      = cmds.SWITCH_ALL_ON					;
    public const cmds SWITCH_ALL_SET						      = cmds.SWITCH_ALL_SET					;
    public const cmds SWITCH_ALL_REPORT					    = cmds.SWITCH_ALL_REPORT				;
    /// <summary>
    /// (byte)SWITCH_ALL_ENABLE_ON_OFF gives 0xFF, while a cast to int gives 255.
    /// </summary>
    public const cmds SWITCH_ALL_ENABLE_ON_OFF			  = cmds.SWITCH_ALL_ENABLE_ON_OFF		;
    public const cmds SWITCH_ALL_OFF						      = cmds.SWITCH_ALL_OFF					;
    public const cmds SWITCH_ALL_GET						      = cmds.SWITCH_ALL_GET					;
    public const cmds SWITCH_ALL_EXCLUDE_ON_OFF			  = cmds.SWITCH_ALL_EXCLUDE_ON_OFF		;
  }
}
