/*
 * Collects the constants of the SENSOR_MULTILEVEL command class in one enum: the GET, REPORT and
 * SET command ids, sensor type and scale codes, and mask and shift pairs for the packed precision,
 * scale and size byte of a report. Class-level constants repeat each member.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdSensorMultilevel.
  /// </summary>
  public class cmdSensorMultilevel
  {
    public cmdSensorMultilevel()
    {
    }
    /// <summary>
    /// Current SENSOR_MULTILEVEL class version.
    /// </summary>
    public const byte SENSOR_MULTILEVEL_VERSION = 0x01;

    // SensorMultilevel Command ids
    public enum cmds : int
    {
      // Precision in SENSOR_MULTILEVEL_REPORT command.
      SENSOR_MULTILEVEL_PRECISION_MASK = 0xE0,
      /// <summary>
      /// A field is read as (b &amp; MASK) &gt;&gt; SHIFT; for b = 0x42, precision is (0x42 &amp;
      /// 0xE0) &gt;&gt; 5 = 2. The three masks 0xE0, 0x18 and 0x07 share no bits and together cover
      /// the whole byte.
      /// </summary>
      SENSOR_MULTILEVEL_PRECISION_SHIFT = 0x05,

      SENSOR_MULTILEVEL_GET = 0x04,

      SENSOR_MULTILEVEL_TYPE_TEMPERATURE = 0x01,
      /// <summary>
      /// Several members share a value: 0x04 is both TYPE_POWER and GET, and 0x01 is
      /// TYPE_TEMPERATURE, SCALE_F and SCALE_BTU. ToString on such a cmds value therefore cannot
      /// tell these names apart.
      /// </summary>
      SENSOR_MULTILEVEL_TYPE_POWER = 0x04,

      SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_F = 0x01,
      SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_C = 0x00,

      SENSOR_MULTILEVEL_TYPE_POWER_SCALE_WATT = 0x00,
      SENSOR_MULTILEVEL_TYPE_POWER_SCALE_BTU = 0x01,

      // Scale in SENSOR_MULTILEVEL_REPORT command.
      SENSOR_MULTILEVEL_SCALE_MASK  = 0x18,
      /// <summary>
      /// For b = 0x42, scale is (0x42 &amp; 0x18) &gt;&gt; 3 = 0.
      /// </summary>
      SENSOR_MULTILEVEL_SCALE_SHIFT = 0x03,

      SENSOR_MULTILEVEL_REPORT = 0x05,

      // Size in Precision/Scale/Size byte in SENSOR_MULTILEVEL_REPORT command.
      SENSOR_MULTILEVEL_SIZE_MASK  = 0x07,
      /// <summary>
      /// A shift of 0 means size is just b &amp; 0x07, so 0x42 gives 2; the field ranges from 0 to
      /// 7.
      /// </summary>
      SENSOR_MULTILEVEL_SIZE_SHIFT = 0x00,

      SENSOR_MULTILEVEL_SET        = 0x10,
   }

    // For backwards compatibility
    public const cmds SENSOR_MULTILEVEL_PRECISION_MASK           = cmds.SENSOR_MULTILEVEL_PRECISION_MASK;
    /// <summary>
    /// These are of type cmds, so they need a cast to int or byte before they can mask a report
    /// byte.
    /// </summary>
    public const cmds SENSOR_MULTILEVEL_PRECISION_SHIFT          = cmds.SENSOR_MULTILEVEL_PRECISION_SHIFT;
    public const cmds SENSOR_MULTILEVEL_GET                      = cmds.SENSOR_MULTILEVEL_GET;
    public const cmds SENSOR_MULTILEVEL_TYPE_TEMPERATURE         = cmds.SENSOR_MULTILEVEL_TYPE_TEMPERATURE;
    public const cmds SENSOR_MULTILEVEL_TYPE_POWER               = cmds.SENSOR_MULTILEVEL_TYPE_POWER;
    public const cmds SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_F = cmds.SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_F;
    public const cmds SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_C = cmds.SENSOR_MULTILEVEL_TYPE_TEMPERATURE_SCALE_C;
    public const cmds SENSOR_MULTILEVEL_TYPE_POWER_SCALE_WATT    = cmds.SENSOR_MULTILEVEL_TYPE_POWER_SCALE_WATT;
    public const cmds SENSOR_MULTILEVEL_TYPE_POWER_SCALE_BTU     = cmds.SENSOR_MULTILEVEL_TYPE_POWER_SCALE_BTU;
    public const cmds SENSOR_MULTILEVEL_SCALE_MASK               = cmds.SENSOR_MULTILEVEL_SCALE_MASK;
    public const cmds SENSOR_MULTILEVEL_SCALE_SHIFT              = cmds.SENSOR_MULTILEVEL_SCALE_SHIFT;
    public const cmds SENSOR_MULTILEVEL_REPORT                   = cmds.SENSOR_MULTILEVEL_REPORT;
    public const cmds SENSOR_MULTILEVEL_SIZE_MASK                = cmds.SENSOR_MULTILEVEL_SIZE_MASK;
    public const cmds SENSOR_MULTILEVEL_SIZE_SHIFT               = cmds.SENSOR_MULTILEVEL_SIZE_SHIFT;
    public const cmds SENSOR_MULTILEVEL_SET                      = cmds.SENSOR_MULTILEVEL_SET;
  }
}
