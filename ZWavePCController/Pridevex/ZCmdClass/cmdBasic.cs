namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdBasic.
  /// </summary>
  public class cmdBasic
  {
    /// <summary>
    /// Current BASIC class version.
    /// </summary>
    public const byte BASIC_VERSION = 1;

    // BASIC command ids
    public enum cmds : int
    {
    BASIC_SET = 0x01,
    BASIC_REPORT = 0x03,
    /// <summary>
    /// ON and OFF are the value byte carried by BASIC_SET and BASIC_REPORT, not command ids, so OFF
    /// equals 0x00 and no command uses that id.
    /// </summary>
    BASIC_ON = 0xFF,
    BASIC_OFF = 0x00,
    BASIC_GET = 0x02
    }

    // For backwards compatibility
    public const cmds BASIC_SET = cmds.BASIC_SET;
    public const cmds BASIC_REPORT = cmds.BASIC_REPORT;
    public const cmds BASIC_ON = cmds.BASIC_ON;
    public const cmds BASIC_OFF = cmds.BASIC_OFF;
    public const cmds BASIC_GET = cmds.BASIC_GET;

  }
}
