/*
 * Names the thermostat setpoint set, get, report, supported get and supported report command
 * identifiers in the cmds enum and repeats each as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatSetpoint
    {
        public const byte THERMOSTAT_SETPOINT_VERSION = 0x01;
        /// <summary>
        /// The values cover 0x01 to 0x05 with no duplicates, so every value in that range maps to
        /// exactly one name.
        /// </summary>
        public enum cmds : int
        {
            THERMOSTAT_SETPOINT_SUPPORTED_GET = 0x04,
            THERMOSTAT_SETPOINT_SET        = 0x01,
            THERMOSTAT_SETPOINT_REPORT     = 0x03,
            THERMOSTAT_SETPOINT_SUPPORTED_REPORT = 0x05,
            THERMOSTAT_SETPOINT_GET        = 0x02
        };
        public const cmdThermostatSetpoint.cmds THERMOSTAT_SETPOINT_SUPPORTED_GET = cmdThermostatSetpoint.cmds.THERMOSTAT_SETPOINT_SUPPORTED_GET;
        public const cmdThermostatSetpoint.cmds THERMOSTAT_SETPOINT_SET = cmdThermostatSetpoint.cmds.THERMOSTAT_SETPOINT_SET;
        public const cmdThermostatSetpoint.cmds THERMOSTAT_SETPOINT_REPORT = cmdThermostatSetpoint.cmds.THERMOSTAT_SETPOINT_REPORT;
        public const cmdThermostatSetpoint.cmds THERMOSTAT_SETPOINT_SUPPORTED_REPORT = cmdThermostatSetpoint.cmds.THERMOSTAT_SETPOINT_SUPPORTED_REPORT;
        public const cmdThermostatSetpoint.cmds THERMOSTAT_SETPOINT_GET = cmdThermostatSetpoint.cmds.THERMOSTAT_SETPOINT_GET;
    }
}
