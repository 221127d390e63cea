/*
 * Names the numeric codes for device basic, generic and specific types and for command classes, as
 * plain enums with no behavior. Every member has an explicit hexadecimal value, so the order of
 * the listing never matters. Casting a received number to one of these enums gives the named
 * member whenever that number is listed. The specific-type enums reuse the same small numbers, so
 * a specific value only means something once the generic type is known, and nothing in these types
 * links the two.
 */
namespace Pridevex.ZCmdClass
{
    /// <summary>
    /// Device class
    /// </summary>
    public enum DeviceClass
    {
        /// <summary>
        /// Backed by int like every enum here, so building a byte frame needs an explicit cast:
        /// (byte)DeviceClass.BASIC_TYPE_SLAVE gives 0x03. A number outside 0x01–0x04 still casts
        /// without error but has no name, and Enum.IsDefined reports false for it.
        /// </summary>
        BASIC_TYPE_CONTROLLER = 0x01,
        BASIC_TYPE_STATIC_CONTROLLER = 0x02,
        BASIC_TYPE_SLAVE = 0x03,
        BASIC_TYPE_ROUTING_SLAVE = 0x04
    }
	
    /// <summary>
    /// Generic type
    /// </summary>
    public enum GenericType
    {
        /// <summary>
        /// Members are listed out of numeric order. The values 0x01 and 0x02 match the controller
        /// values in DeviceClass, but the two enums are separate types and need a cast to be
        /// compared.
        /// </summary>
        GENERIC_TYPE_DISPLAY = 0x06,
        GENERIC_TYPE_SWITCH_BINARY = 0x10,
        GENERIC_TYPE_NON_INTEROPERABLE = 0xff,
        GENERIC_TYPE_GARAGE_DOOR = 0x07,
        GENERIC_TYPE_SWITCH_MULTILEVEL = 0x11,
        GENERIC_TYPE_REPEATER_SLAVE = 0x0f,
        GENERIC_TYPE_GENERIC_CONTROLLER = 0x01,
        GENERIC_TYPE_SWITCH_REMOTE = 0x12,
        GENERIC_TYPE_SEMI_INTEROPERABLE = 0x50,
        GENERIC_TYPE_THERMOSTAT = 0x08,
        GENERIC_TYPE_STATIC_CONTROLLER = 0x02,
        GENERIC_TYPE_SWITCH_TOGGLE = 0x13,
        GENERIC_TYPE_SENSOR_BINARY = 0x20,
        GENERIC_TYPE_WINDOW_COVERING = 0x09,
        GENERIC_TYPE_SENSOR_MULTILEVEL = 0x21,
        GENERIC_TYPE_WATER_CONTROL = 0x22,
        GENERIC_TYPE_ENTRY_CONTROL = 0x40,
        GENERIC_TYPE_METER_PULSE = 0x30,
        GENERIC_TYPE_METER = 0x31,
        GENERIC_TYPE_AV_CONTROL_POINT = 0x60
    }

    /// <summary>
    /// Generic Controller
    /// </summary>
    public enum GenericController
    {
        /// <summary>
        /// SPECIFIC_TYPE_NOT_USED is 0x00 here and in every specific-type enum except
        /// AVControlPoint, so default(T) for those enums always names it.
        /// </summary>
        SPECIFIC_TYPE_NOT_USED = 0x00,
        /// <summary>
        /// The value 0x01 means a portable remote controller here, a PC controller in
        /// StaticController and a door lock in EntryControl, which is why a specific value can't be
        /// read without its generic type.
        /// </summary>
        SPECIFIC_TYPE_PORTABLE_REMOTE_CONTROLLER = 0x01,
        SPECIFIC_TYPE_PORTABLE_SCENE_CONTROLLER = 0x02
    }

    /// <summary>
    /// DeviceTypes of StaticController
    /// </summary>
    public enum StaticController
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_PC_CONTROLLER = 0x01,
        SPECIFIC_TYPE_SCENE_CONTROLLER = 0x02
    }

    /// <summary>
    /// DeviceTypes of Slave
    /// </summary>
    public enum RepeaterSlave
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_REPEATER_SLAVE = 0x01
    }


    /// <summary>
    /// Command class
    /// </summary>
    public enum cmdClass
    {
        /// <summary>
        /// The largest value is 0xf0, so every member fits in one byte and a (byte) cast loses
        /// nothing. No two members share a value, so ToString on a listed value gives one definite
        /// name.
        /// </summary>
        COMMAND_CLASS_SENSOR_BINARY = 0x30,
        COMMAND_CLASS_NON_INTEROPERABLE = 0xf0,
        COMMAND_CLASS_METER_PULSE = 0x35,
        COMMAND_CLASS_METER = 0x32,
        COMMAND_CLASS_SERIAL = 0x9f,
        COMMAND_CLASS_BATTERY = 0x80,
        COMMAND_CLASS_VERSION = 0x86,
        COMMAND_CLASS_THERMOSTAT_OPERATING_STATE = 0x42,
        COMMAND_CLASS_GEOGRAPHICAL_LOCATION = 0x8c,
        COMMAND_CLASS_BASIC = 0x20,
        COMMAND_CLASS_SCREEN_ATTRIBUTES = 0x93,
        COMMAND_CLASS_CONFIGURATION = 0x70,
        COMMAND_CLASS_SWITCH_BINARY = 0x25,
        COMMAND_CLASS_SCENE_ACTIVATION = 0x2b,
        COMMAND_CLASS_PROPRIETARY = 0x88,
        COMMAND_CLASS_NODE_NAMING = 0x77,
        COMMAND_CLASS_NETWORK_STAT = 0x83,
        COMMAND_CLASS_MULTI_INSTANCE = 0x60,
        COMMAND_CLASS_THERMOSTAT_FAN_MODE = 0x44,
        COMMAND_CLASS_APPLICATION_STATUS = 0x22,
        COMMAND_CLASS_AV_CONTENT_DIRECTORY_MD = 0x95,
        COMMAND_CLASS_MANUFACTURER_SPECIFIC = 0x72,
        COMMAND_CLASS_BASIC_WINDOW_COVERING = 0x50,
        COMMAND_CLASS_SCENE_CONTROLLER_CONF = 0x2d,
        COMMAND_CLASS_MTP_WINDOW_COVERING = 0x51,
        COMMAND_CLASS_ASSOCIATION = 0x85,
        COMMAND_CLASS_TIME_PARAMETERS = 0x8b,
        COMMAND_CLASS_SWITCH_TOGGLE_MULTILEVEL = 0x29,
        COMMAND_CLASS_THERMOSTAT_MODE = 0x40,
        COMMAND_CLASS_SCREEN_MD = 0x92,
        COMMAND_CLASS_KICK = 0x79,
        COMMAND_CLASS_MANUFACTURER_PROPRIETARY = 0x91,
        COMMAND_CLASS_AV_RENDERER_STATUS = 0x97,
        COMMAND_CLASS_CHIMNEY_FAN = 0x2a,
        COMMAND_CLASS_SENSOR_MULTILEVEL = 0x31,
        COMMAND_CLASS_MARK = 0xef,
        COMMAND_CLASS_HAIL = 0x82,
        COMMAND_CLASS_SIMPLE_AV_CONTROL = 0x94,
        COMMAND_CLASS_SWITCH_ALL = 0x27,
        COMMAND_CLASS_INDICATOR = 0x87,
        COMMAND_CLASS_THERMOSTAT_SETPOINT = 0x43,
        COMMAND_CLASS_SCENE_ACTUATOR_CONF = 0x2c,
        COMMAND_CLASS_CONTROLLER_REPLICATION = 0x21,
        /// <summary>
        /// NO_OPERATION is the zero value, so default(cmdClass) or an unset cmdClass field reads as
        /// this member.
        /// </summary>
        COMMAND_CLASS_NO_OPERATION = 0x00,
        COMMAND_CLASS_PROTECTION = 0x75,
        COMMAND_CLASS_ALARM = 0x71,
        COMMAND_CLASS_SWITCH_MULTILEVEL = 0x26,
        COMMAND_CLASS_THERMOSTAT_HEATING = 0x38,
        COMMAND_CLASS_LOCK = 0x76,
        COMMAND_CLASS_LANGUAGE = 0x89,
        COMMAND_CLASS_GARAGE_DOOR = 0x64,
        COMMAND_CLASS_CLOCK = 0x81,
        COMMAND_CLASS_WAKE_UP = 0x84,
        COMMAND_CLASS_DISPLAY = 0x61,
        COMMAND_CLASS_TIME = 0x8a,
        COMMAND_CLASS_SWITCH_TOGGLE_BINARY = 0x28,
        COMMAND_CLASS_THERMOSTAT_FAN_STATE = 0x45,
        COMMAND_CLASS_ACTUATOR_MULTILEVEL = 0x78,	
        COMMAND_CLASS_ENERGY_PRODUCTION = 0x90,
        COMMAND_CLASS_AV_CONTENT_SEARCH_MD = 0x96,
        COMMAND_CLASS_POWERLEVEL = 0x73,
        COMMAND_CLASS_FIRMWARE_UPDATE_MD = 0x7a,
        COMMAND_CLASS_MULTI_CMD = 0x8f,
        /// <summary>
        /// The command codes that go with this class name are kept separately in
        /// cmdClimateSchedule.cmds; this enum holds only the class value.
        /// </summary>
        COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE = 0x46
    }

    /// <summary>
    /// Entry Control Device
    /// </summary>
    public enum EntryControl
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_DOOR_LOCK = 0x01
    }


    /// <summary>
    /// Garage Door Device
    /// </summary>
    public enum GarageDoor
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_SIMPLE_GARAGE_DOOR = 0x01
    }


    /// <summary>
    /// Non-interoperable Device
    /// </summary>
    public enum NonInteroperable
    {
        /// <summary>
        /// Only the 0x00 member exists, so any nonzero specific type cast to this enum has no name.
        /// </summary>
        SPECIFIC_TYPE_NOT_USED = 0x00
    }


    /// <summary>
    /// Meter Device
    /// </summary>
    public enum Meter
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_SIMPLE_METER = 0x01
    }


    /// <summary>
    /// Meter Pulse Device
    /// </summary>
    public enum MeterPulse
    {
        /// <summary>
        /// As with NonInteroperable, only 0x00 is named here.
        /// </summary>
        SPECIFIC_TYPE_NOT_USED = 0x00
    }


    /// <summary>
    /// Sensor Binary enums
    /// </summary>
    public enum SensorBinary
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_ROUTING_SENSOR_BINARY = 0x01
    }

    /// <summary>
    /// A/V Control Point
    /// </summary>
    public enum AVControlPoint
    {
        /// <summary>
        /// No 0x00 member exists here, so default(AVControlPoint) and any value other than 0x03 are
        /// unnamed, and ToString returns the bare number instead.
        /// </summary>
        SPECIFIC_TYPE_UPNP_NETWORKED = 0x03
    }


#region CClasses
    /// <summary>
    /// Semi-interoperable enums
    /// </summary>
    public enum SemiInteroperable
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_ENERGY_PRODUCTION = 0x01
    }

    /// <summary>
    /// Simple Remote Controller
    /// </summary>
    public enum SwitchRemote
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        /// <summary>
        /// Values run from 0x01 to 0x04 with no gaps, but in a different order from this listing;
        /// Enum.GetValues returns them in numeric order, not source order.
        /// </summary>
        SPECIFIC_TYPE_SWITCH_REMOTE_TOGGLE_MULTILEVEL = 0x04,
        SPECIFIC_TYPE_SWITCH_REMOTE_BINARY = 0x01,
        SPECIFIC_TYPE_SWITCH_REMOTE_TOGGLE_BINARY = 0x03,
        SPECIFIC_TYPE_SWITCH_REMOTE_MULTILEVEL = 0x02
    }

    /// <summary>
    /// Simple Toggle Switch
    /// </summary>
    public enum SwitchToggle
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_SWITCH_TOGGLE_BINARY = 0x01,
        SPECIFIC_TYPE_SWITCH_TOGGLE_MULTILEVEL = 0x02
    }

    /// <summary>
    /// Simple Binary Power Switch
    /// </summary>
    public enum SwitchBinary
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_POWER_SWITCH_BINARY = 0x01,
        /// <summary>
        /// V2 is 0x03 and is listed before 0x02, another case where source order and numeric order
        /// differ.
        /// </summary>
        SPECIFIC_TYPE_POWER_SWITCH_BINARY_V2 = 0x03,
        SPECIFIC_TYPE_SCENE_SWITCH_BINARY = 0x02
    }

    /// <summary>
    /// Simple Multilevel Power Switch
    /// </summary>
    public enum SwitchMultilevel
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_POWER_SWITCH_MULTILEVEL = 0x01,
        /// <summary>
        /// Written as 0x3 without a leading zero; it is the same value as 0x03.
        /// </summary>
        SPECIFIC_TYPE_MOTOR_MULTIPOSITION = 0x3,
        SPECIFIC_TYPE_SCENE_SWITCH_MULTILEVEL = 0x02
    }

    /// <summary>
    /// Thermostat types
    /// </summary>
    public enum Thermostat
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_THERMOSTAT_HEATING = 0x01,
        SPECIFIC_TYPE_THERMOSTAT_GENERAL = 0x02
    }

    /// <summary>
    /// Generic Window Covering
    /// </summary>
    public enum WindowCovering
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_SIMPLE_WINDOW_COVERING = 0x01
    }

    /// <summary>
    /// Display
    /// </summary>
    public enum Display
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_SIMPLE_DISPLAY = 0x01
    }

    /// <summary>
    /// Sensor Multilevel
    /// </summary>
    public enum SensorMultilevel
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        SPECIFIC_TYPE_ROUTING_SENSOR_MULTILEVEL = 0x01,
        SPECIFIC_TYPE_CHIMNEY_FAN_SENSOR_MULTILEVEL = 0x02
    }

    /// <summary>
    /// Water Control
    /// </summary>
    public enum WaterControl
    {
        SPECIFIC_TYPE_NOT_USED = 0x00,
        /// <summary>
        /// WaterControl closes the CClasses region. The region directive only groups lines for
        /// editors and has no effect on the compiled enums.
        /// </summary>
        SPECIFIC_TYPE_POWER_SHOWER = 0x01
    }
 #endregion
}
