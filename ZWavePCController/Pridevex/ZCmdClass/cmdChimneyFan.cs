/*
 * Gives names to the command ids of the CHIMNEY_FAN command class, together with its version
 * number. The nested cmds enum holds the values, and the same-named constants below it repeat each
 * member at class level, so it can be written as cmdChimneyFan.X instead of cmdChimneyFan.cmds.X.
 * Nothing here holds state or runs logic, so there is no call order to keep.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for cmdChimneyFan.
  /// </summary>
  public class cmdChimneyFan
  {
    /// <summary>
    /// Empty constructor; every member is a constant or a nested type, so an instance carries
    /// nothing and members are read through the type name.
    /// </summary>
    public cmdChimneyFan()
    {
    }
    /// <summary>
    /// Current CHIMNEY_FAN class version.
    /// </summary>
    public const byte CHIMNEY_FAN_VERSION = 0x01;

    // CHIMNEY_FAN command ids
    public enum cmds: int
    {
      /// <summary>
      /// Members are listed out of numeric order, but the ids run without gaps from 0x01 to 0x28,
      /// mostly in SET, GET, REPORT threes: ALARM_TEMP is SET 0x0D, GET 0x0E, REPORT 0x0F. Every
      /// value is distinct, so ToString on any cmds value gives exactly one name.
      /// </summary>
      CHIMNEY_FAN_ALARM_TEMP_SET        = 0x0D, 
      CHIMNEY_FAN_STOP_TIME_GET         = 0x14, 
      CHIMNEY_FAN_ALARM_STATUS_REPORT   = 0x24, 
      CHIMNEY_FAN_STOP_TIME_SET         = 0x13, 
      CHIMNEY_FAN_ALARM_LOG_SET         = 0x1F, 
      CHIMNEY_FAN_START_TEMP_REPORT     = 0x09, 
      CHIMNEY_FAN_ALARM_LOG_GET         = 0x20, 
      /// <summary>
      /// SPEED uses SET 0x04, GET 0x05 and REPORT 0x06, directly after the STATE triple at 0x01 to
      /// 0x03.
      /// </summary>
      CHIMNEY_FAN_SPEED_SET             = 0x04, 
      CHIMNEY_FAN_ALARM_TEMP_REPORT     = 0x0F, 
      CHIMNEY_FAN_BOOST_TIME_SET        = 0x10, 
      CHIMNEY_FAN_MODE_SET              = 0x16, 
      CHIMNEY_FAN_SETUP_REPORT          = 0x1B, 
      /// <summary>
      /// STATE_SET holds the lowest id, 0x01; STATE_GET 0x02 and STATE_REPORT 0x03 appear further
      /// down.
      /// </summary>
      CHIMNEY_FAN_STATE_SET             = 0x01, 
      CHIMNEY_FAN_SPEED_REPORT          = 0x06, 
      CHIMNEY_FAN_MODE_REPORT           = 0x18, 
      CHIMNEY_FAN_STOP_TEMP_REPORT      = 0x0C, 
      CHIMNEY_FAN_BOOST_TIME_REPORT     = 0x12, 
      CHIMNEY_FAN_STATUS_REPORT         = 0x1E, 
      CHIMNEY_FAN_START_TEMP_GET        = 0x08, 
      CHIMNEY_FAN_STATUS_GET            = 0x1D, 
      CHIMNEY_FAN_STATE_REPORT          = 0x03, 
      CHIMNEY_FAN_ALARM_STATUS_SET      = 0x22, 
      /// <summary>
      /// MIN_SPEED takes the last full triple: SET 0x25, GET 0x26, REPORT 0x27.
      /// </summary>
      CHIMNEY_FAN_MIN_SPEED_SET         = 0x25, 
      CHIMNEY_FAN_ALARM_TEMP_GET        = 0x0E, 
      CHIMNEY_FAN_STOP_TIME_REPORT      = 0x15, 
      CHIMNEY_FAN_SETUP_GET             = 0x1A, 
      CHIMNEY_FAN_ALARM_LOG_REPORT      = 0x21, 
      CHIMNEY_FAN_MIN_SPEED_REPORT      = 0x27, 
      CHIMNEY_FAN_SPEED_GET             = 0x05, 
      CHIMNEY_FAN_STOP_TEMP_GET         = 0x0B, 
      CHIMNEY_FAN_ALARM_STATUS_GET      = 0x23, 
      CHIMNEY_FAN_STOP_TEMP_SET         = 0x0A, 
      CHIMNEY_FAN_BOOST_TIME_GET        = 0x11, 
      CHIMNEY_FAN_MODE_GET              = 0x17, 
      /// <summary>
      /// DEFAULT_SET, at 0x28, is the highest id and the only member with no GET or REPORT partner;
      /// the next unused value is 0x29.
      /// </summary>
      CHIMNEY_FAN_DEFAULT_SET           = 0x28, 
      CHIMNEY_FAN_MIN_SPEED_GET         = 0x26, 
      CHIMNEY_FAN_STATUS_SET            = 0x1C, 
      CHIMNEY_FAN_STATE_GET             = 0x02, 
      CHIMNEY_FAN_START_TEMP_SET        = 0x07, 
      CHIMNEY_FAN_SETUP_SET             = 0x19, 
    }

    // For backwards compatibility
    public const cmds CHIMNEY_FAN_ALARM_TEMP_SET        = cmds.CHIMNEY_FAN_ALARM_TEMP_SET;
    /// <summary>
    /// Each constant has type cmds, not byte or int, so using it where a number is expected needs
    /// an explicit cast: (byte)CHIMNEY_FAN_STOP_TIME_GET gives 0x14.
    /// </summary>
    public const cmds CHIMNEY_FAN_STOP_TIME_GET         = cmds.CHIMNEY_FAN_STOP_TIME_GET;
    public const cmds CHIMNEY_FAN_ALARM_STATUS_REPORT   = cmds.CHIMNEY_FAN_ALARM_STATUS_REPORT;
    public const cmds CHIMNEY_FAN_STOP_TIME_SET         = cmds.CHIMNEY_FAN_STOP_TIME_SET;
    public const cmds CHIMNEY_FAN_ALARM_LOG_SET         = cmds.CHIMNEY_FAN_ALARM_LOG_SET;
    public const cmds CHIMNEY_FAN_START_TEMP_REPORT     = cmds.CHIMNEY_FAN_START_TEMP_REPORT;
    public const cmds CHIMNEY_FAN_ALARM_LOG_GET         = cmds.CHIMNEY_FAN_ALARM_LOG_GET;
    public const cmds CHIMNEY_FAN_SPEED_SET             = cmds.CHIMNEY_FAN_SPEED_SET;
    public const cmds CHIMNEY_FAN_ALARM_TEMP_REPORT     = cmds.CHIMNEY_FAN_ALARM_TEMP_REPORT;
    public const cmds CHIMNEY_FAN_BOOST_TIME_SET        = cmds.CHIMNEY_FAN_BOOST_TIME_SET;
    public const cmds CHIMNEY_FAN_MODE_SET              = cmds.CHIMNEY_FAN_MODE_SET;
    public const cmds CHIMNEY_FAN_SETUP_REPORT          = cmds.CHIMNEY_FAN_SETUP_REPORT;
    public const cmds CHIMNEY_FAN_STATE_SET             = cmds.CHIMNEY_FAN_STATE_SET;
    public const cmds CHIMNEY_FAN_SPEED_REPORT          = cmds.CHIMNEY_FAN_SPEED_REPORT;
    /// <summary>
    /// The constants follow the same order as the enum members. A member added to cmds also needs a
    /// line here for callers that use the class-level names.
    /// </summary>
    public const cmds CHIMNEY_FAN_MODE_REPORT           = cmds.CHIMNEY_FAN_MODE_REPORT;
    public const cmds CHIMNEY_FAN_STOP_TEMP_REPORT      = cmds.CHIMNEY_FAN_STOP_TEMP_REPORT;
    public const cmds CHIMNEY_FAN_BOOST_TIME_REPORT     = cmds.CHIMNEY_FAN_BOOST_TIME_REPORT;
    public const cmds CHIMNEY_FAN_STATUS_REPORT         = cmds.CHIMNEY_FAN_STATUS_REPORT;
    public const cmds CHIMNEY_FAN_START_TEMP_GET        = cmds.CHIMNEY_FAN_START_TEMP_GET;
    public const cmds CHIMNEY_FAN_STATUS_GET            = cmds.CHIMNEY_FAN_STATUS_GET;
    public const cmds CHIMNEY_FAN_STATE_REPORT          = cmds.CHIMNEY_FAN_STATE_REPORT;
    public const cmds CHIMNEY_FAN_ALARM_STATUS_SET      = cmds.CHIMNEY_FAN_ALARM_STATUS_SET;
    public const cmds CHIMNEY_FAN_MIN_SPEED_SET         = cmds.CHIMNEY_FAN_MIN_SPEED_SET;
    public const cmds CHIMNEY_FAN_ALARM_TEMP_GET        = cmds.CHIMNEY_FAN_ALARM_TEMP_GET;
    public const cmds CHIMNEY_FAN_STOP_TIME_REPORT      = cmds.CHIMNEY_FAN_STOP_TIME_REPORT;
    public const cmds CHIMNEY_FAN_SETUP_GET             = cmds.CHIMNEY_FAN_SETUP_GET;
    public const cmds CHIMNEY_FAN_ALARM_LOG_REPORT      = cmds.CHIMNEY_FAN_ALARM_LOG_REPORT;
    public const cmds CHIMNEY_FAN_MIN_SPEED_REPORT      = cmds.CHIMNEY_FAN_MIN_SPEED_REPORT;
    public const cmds CHIMNEY_FAN_SPEED_GET             = cmds.CHIMNEY_FAN_SPEED_GET;
    public const cmds CHIMNEY_FAN_STOP_TEMP_GET         = cmds.CHIMNEY_FAN_STOP_TEMP_GET;
    public const cmds CHIMNEY_FAN_ALARM_STATUS_GET      = cmds.CHIMNEY_FAN_ALARM_STATUS_GET;
    public const cmds CHIMNEY_FAN_STOP_TEMP_SET         = cmds.CHIMNEY_FAN_STOP_TEMP_SET;
    public const cmds CHIMNEY_FAN_BOOST_TIME_GET        = cmds.CHIMNEY_FAN_BOOST_TIME_GET;
    public const cmds CHIMNEY_FAN_MODE_GET              = cmds.CHIMNEY_FAN_MODE_GET;
    public const cmds CHIMNEY_FAN_DEFAULT_SET           = cmds.CHIMNEY_FAN_DEFAULT_SET;
    public const cmds CHIMNEY_FAN_MIN_SPEED_GET         = cmds.CHIMNEY_FAN_MIN_SPEED_GET;
    public const cmds CHIMNEY_FAN_STATUS_SET            = cmds.CHIMNEY_FAN_STATUS_SET;
    public const cmds CHIMNEY_FAN_STATE_GET             = cmds.CHIMNEY_FAN_STATE_GET;
    public const cmds CHIMNEY_FAN_START_TEMP_SET        = cmds.CHIMNEY_FAN_START_TEMP_SET;
    /// <summary>
    /// Last of the forty constants, matching the last enum member, SETUP_SET at 0x19.
    /// </summary>
    public const cmds CHIMNEY_FAN_SETUP_SET             = cmds.CHIMNEY_FAN_SETUP_SET;
  }
}
