/*
 * Names the thermostat fan state get and report command identifiers as int-backed cmds members and
 * as same-named class constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatFanState
    {
        public const byte THERMOSTAT_FAN_STATE_VERSION = 0x01;
        public enum cmds : int
        {
            THERMOSTAT_FAN_STATE_REPORT    = 0x03,
            THERMOSTAT_FAN_STATE_GET       = 0x02
        };
        public const cmdThermostatFanState.cmds THERMOSTAT_FAN_STATE_REPORT = cmdThermostatFanState.cmds.THERMOSTAT_FAN_STATE_REPORT;
        public const cmdThermostatFanState.cmds THERMOSTAT_FAN_STATE_GET = cmdThermostatFanState.cmds.THERMOSTAT_FAN_STATE_GET;
    }
}
