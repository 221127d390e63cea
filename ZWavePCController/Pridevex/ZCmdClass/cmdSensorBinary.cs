namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSensorBinary.
  /// </summary>
  public class cmdSensorBinary
  {
    public cmdSensorBinary()
    {
    }

    /// <summary>
    /// Current SENSOR_BINARY class version.
    /// </summary>
    public const byte SENSOR_BINARY_VERSION = 0x01;

    // SENSOR_BINARY command ids
    public enum cmds: int
    {
      /// <summary>
      /// Only GET and REPORT exist. This class defines no SET.
      /// </summary>
      SENSOR_BINARY_REPORT	= 0x03,
      SENSOR_BINARY_GET		  = 0x02
    }
    // For backwards compatibility
    public const cmds SENSOR_BINARY_REPORT	= cmds.SENSOR_BINARY_REPORT;
    public const cmds SENSOR_BINARY_GET		  = cmds.SENSOR_BINARY_GET;
  }
}
