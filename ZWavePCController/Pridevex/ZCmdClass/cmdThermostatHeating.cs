/*
 * Names the thermostat heating commands for mode, setpoint, status, relay status and timed off in
 * the cmds enum. Every member is repeated as a class constant of the same name.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatHeating
    {
        public const byte THERMOSTAT_HEATING_VERSION = 0x01;
        /// <summary>
        /// The values are hexadecimal with gaps: 0x01 to 0x06, 0x09 to 0x0D, and 0x11, which is
        /// decimal 17. A byte such as 0x07 still casts to cmds without error, but Enum.IsDefined
        /// returns false for it and ToString gives "7" rather than a name.
        /// </summary>
        public enum cmds : int
        {
            THERMOSTAT_HEATING_STATUS_REPORT = 0x0D,
            THERMOSTAT_HEATING_RELAY_STATUS_GET = 0x09,
            THERMOSTAT_HEATING_SETPOINT_SET = 0x04,
            THERMOSTAT_HEATING_MODE_SET    = 0x01,
            THERMOSTAT_HEATING_SETPOINT_REPORT = 0x06,
            THERMOSTAT_HEATING_STATUS_GET  = 0x0C,
            THERMOSTAT_HEATING_MODE_REPORT = 0x03,
            THERMOSTAT_HEATING_SETPOINT_GET = 0x05,
            THERMOSTAT_HEATING_STATUS_SET  = 0x0B,
            THERMOSTAT_HEATING_RELAY_STATUS_REPORT = 0x0A,
            /// <summary>
            /// This is the only value above 0x0D, so a range check that stops at 0x0D would leave
            /// it out.
            /// </summary>
            THERMOSTAT_HEATING_TIMED_OFF_SET = 0x11,
            THERMOSTAT_HEATING_MODE_GET    = 0x02
        };
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_STATUS_REPORT = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_STATUS_REPORT;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_RELAY_STATUS_GET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_RELAY_STATUS_GET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_SETPOINT_SET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_SETPOINT_SET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_MODE_SET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_MODE_SET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_SETPOINT_REPORT = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_SETPOINT_REPORT;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_STATUS_GET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_STATUS_GET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_MODE_REPORT = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_MODE_REPORT;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_SETPOINT_GET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_SETPOINT_GET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_STATUS_SET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_STATUS_SET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_RELAY_STATUS_REPORT = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_RELAY_STATUS_REPORT;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_TIMED_OFF_SET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_TIMED_OFF_SET;
        public const cmdThermostatHeating.cmds THERMOSTAT_HEATING_MODE_GET = cmdThermostatHeating.cmds.THERMOSTAT_HEATING_MODE_GET;
    }
}
