/*
 * Turns a generic device type byte and a specific device type byte into a readable name. The
 * single static method casts the generic byte to GenericType to choose which enum should interpret
 * the specific byte, then returns the name of that enum value. Generic values that match no case
 * get the fixed text SPECIFIC_TYPE_UNKNOWN instead.
 */
namespace Pridevex.ZCmdClass
{
  /// <summary>
  /// Summary description for DeviceTypes.
  /// </summary>
  public class DeviceTypes
  {
    /// <summary>
    /// The only other member is static, so no instance is needed to call
    /// GetSpecificDeviceTypeString.
    /// </summary>
    public DeviceTypes()
    {
    }
    /// <summary>
    /// Only the generic byte picks the enum, so the same specific byte can yield different names:
    /// specific = 1 is read as a SwitchBinary value when generic matches
    /// GENERIC_TYPE_SWITCH_BINARY, but as a Thermostat value when it matches
    /// GENERIC_TYPE_THERMOSTAT.
    /// </summary>
    public static string GetSpecificDeviceTypeString( byte generic, byte specific)
    {
      // Casting any byte to GenericType succeeds even when no member has that value; such a value
      // matches no case and falls through to the last return.
      switch((GenericType)generic)
      {
        case GenericType.GENERIC_TYPE_SWITCH_REMOTE :
          // If the specific byte names no member of the chosen enum, ToString returns its digits,
          // for example "200", rather than SPECIFIC_TYPE_UNKNOWN.
          return ((SwitchRemote)specific).ToString();
        case GenericType.GENERIC_TYPE_STATIC_CONTROLLER :
          return ((StaticController)specific).ToString();
        case GenericType.GENERIC_TYPE_AV_CONTROL_POINT :
          return ((AVControlPoint)specific).ToString();
        case GenericType.GENERIC_TYPE_DISPLAY :
          return ((Display)specific).ToString();
        case GenericType.GENERIC_TYPE_GARAGE_DOOR :
          return ((GarageDoor)specific).ToString();
        case GenericType.GENERIC_TYPE_NON_INTEROPERABLE :
          return ((NonInteroperable)specific).ToString();
        case GenericType.GENERIC_TYPE_THERMOSTAT :
          return ((Thermostat)specific).ToString();
        case GenericType.GENERIC_TYPE_WINDOW_COVERING :
          return ((WindowCovering)specific).ToString();
        case GenericType.GENERIC_TYPE_REPEATER_SLAVE :
          return ((RepeaterSlave)specific).ToString();
        case GenericType.GENERIC_TYPE_SWITCH_BINARY :
          return ((SwitchBinary)specific).ToString();
        case GenericType.GENERIC_TYPE_ENTRY_CONTROL :
          return ((EntryControl)specific).ToString();
        case GenericType.GENERIC_TYPE_SENSOR_BINARY :
          return ((SensorBinary)specific).ToString();
        case GenericType.GENERIC_TYPE_GENERIC_CONTROLLER :
          return ((GenericController)specific).ToString();
        case GenericType.GENERIC_TYPE_METER_PULSE :
          return ((MeterPulse)specific).ToString();
        case GenericType.GENERIC_TYPE_SEMI_INTEROPERABLE :
          return ((SemiInteroperable)specific).ToString();
        case GenericType.GENERIC_TYPE_SENSOR_MULTILEVEL :
          return ((SensorMultilevel)specific).ToString();
        case GenericType.GENERIC_TYPE_METER :
          return ((Meter)specific).ToString();
        case GenericType.GENERIC_TYPE_SWITCH_MULTILEVEL :
          return ((SwitchMultilevel)specific).ToString();
        case GenericType.GENERIC_TYPE_WATER_CONTROL :
          return ((WaterControl)specific).ToString();
        case GenericType.GENERIC_TYPE_SWITCH_TOGGLE :
          return ((SwitchToggle)specific).ToString();
      }
      // Reached only when the generic byte matches none of the twenty cases; an unmatched specific
      // byte never gets here.
      return "SPECIFIC_TYPE_UNKNOWN";
    }
  }
}
