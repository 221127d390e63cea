/*
 * Names the thermostat mode set, get, report, supported get and supported report command
 * identifiers as cmds members, each also given as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatMode
    {
        /// <summary>
        /// A byte constant, so it can go into a frame directly, while the cmds values need a cast
        /// first.
        /// </summary>
        public const byte THERMOSTAT_MODE_VERSION = 0x01;
        public enum cmds : int
        {
            THERMOSTAT_MODE_SUPPORTED_GET  = 0x04,
            THERMOSTAT_MODE_SET            = 0x01,
            THERMOSTAT_MODE_REPORT         = 0x03,
            THERMOSTAT_MODE_SUPPORTED_REPORT = 0x05,
            THERMOSTAT_MODE_GET            = 0x02
        };
        public const cmdThermostatMode.cmds THERMOSTAT_MODE_SUPPORTED_GET = cmdThermostatMode.cmds.THERMOSTAT_MODE_SUPPORTED_GET;
        public const cmdThermostatMode.cmds THERMOSTAT_MODE_SET = cmdThermostatMode.cmds.THERMOSTAT_MODE_SET;
        public const cmdThermostatMode.cmds THERMOSTAT_MODE_REPORT = cmdThermostatMode.cmds.THERMOSTAT_MODE_REPORT;
        public const cmdThermostatMode.cmds THERMOSTAT_MODE_SUPPORTED_REPORT = cmdThermostatMode.cmds.THERMOSTAT_MODE_SUPPORTED_REPORT;
        public const cmdThermostatMode.cmds THERMOSTAT_MODE_GET = cmdThermostatMode.cmds.THERMOSTAT_MODE_GET;
    }
}
