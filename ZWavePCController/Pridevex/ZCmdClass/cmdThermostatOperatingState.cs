/*
 * Names the thermostat operating state get and report command identifiers as cmds enum members and
 * as same-named class constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdThermostatOperatingState
    {
        public const byte THERMOSTAT_OPERATING_STATE_VERSION = 0x01;
        public enum cmds : int
        {
            THERMOSTAT_OPERATING_STATE_REPORT = 0x03,
            THERMOSTAT_OPERATING_STATE_GET = 0x02
        };
        public const cmdThermostatOperatingState.cmds THERMOSTAT_OPERATING_STATE_REPORT = cmdThermostatOperatingState.cmds.THERMOSTAT_OPERATING_STATE_REPORT;
        public const cmdThermostatOperatingState.cmds THERMOSTAT_OPERATING_STATE_GET = cmdThermostatOperatingState.cmds.THERMOSTAT_OPERATING_STATE_GET;
    }
}
