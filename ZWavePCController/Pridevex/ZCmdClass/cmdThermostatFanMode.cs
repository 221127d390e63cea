/*
 * Names the thermostat fan mode set, get, report, supported get and supported report command
 * identifiers in the cmds enum. The class repeats each of the five as a constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatFanMode
    {
        public const byte THERMOSTAT_FAN_MODE_VERSION = 0x01;
        /// <summary>
        /// The values cover 0x01 to 0x05 once each, so a byte in that range cast to cmds always
        /// lands on one named member.
        /// </summary>
        public enum cmds : int
        {
            THERMOSTAT_FAN_MODE_SUPPORTED_GET = 0x04,
            THERMOSTAT_FAN_MODE_SET        = 0x01,
            THERMOSTAT_FAN_MODE_REPORT     = 0x03,
            THERMOSTAT_FAN_MODE_SUPPORTED_REPORT = 0x05,
            THERMOSTAT_FAN_MODE_GET        = 0x02
        };
        public const cmdThermostatFanMode.cmds THERMOSTAT_FAN_MODE_SUPPORTED_GET = cmdThermostatFanMode.cmds.THERMOSTAT_FAN_MODE_SUPPORTED_GET;
        public const cmdThermostatFanMode.cmds THERMOSTAT_FAN_MODE_SET = cmdThermostatFanMode.cmds.THERMOSTAT_FAN_MODE_SET;
        public const cmdThermostatFanMode.cmds THERMOSTAT_FAN_MODE_REPORT = cmdThermostatFanMode.cmds.THERMOSTAT_FAN_MODE_REPORT;
        public const cmdThermostatFanMode.cmds THERMOSTAT_FAN_MODE_SUPPORTED_REPORT = cmdThermostatFanMode.cmds.THERMOSTAT_FAN_MODE_SUPPORTED_REPORT;
        public const cmdThermostatFanMode.cmds THERMOSTAT_FAN_MODE_GET = cmdThermostatFanMode.cmds.THERMOSTAT_FAN_MODE_GET;
    }
}
