namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdMeterPulse.
  /// </summary>
  public class cmdMeterPulse
  {
    public cmdMeterPulse()
    {
    }
    /// <summary>
    /// Current METER_PULSE class version.
    /// </summary>
    public const byte METER_PULSE_VERSION = 0x01;

    // METER_PULSE command ids
    public enum cmds: int
    {
      /// <summary>
      /// GET 0x04 and REPORT 0x05 match the numbering used by the multilevel sensor class.
      /// </summary>
      METER_PULSE_GET    = 0x04,
      METER_PULSE_REPORT = 0x05
    }
    // For backwards compatibility
    public const cmds METER_PULSE_GET    = cmds.METER_PULSE_GET;
    public const cmds METER_PULSE_REPORT = cmds.METER_PULSE_REPORT;
  }
}
