/*
 * Holds the command identifiers of the actuator multilevel command class in an int-backed cmds
 * enum. The class also repeats every member as a same-named constant, so callers can write
 * cmdActuatorMultilevel.ACTUATOR_MULTILEVEL_SET without going through cmds.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdActuatorMultilevel
    {
        /// <summary>
        /// Typed as byte, unlike the enum members, so it can go straight into a byte frame; the
        /// cmds values need a (byte) cast first.
        /// </summary>
        public const byte ACTUATOR_MULTILEVEL_VERSION = 0x01;
        public enum cmds : int
        {
            ACTUATOR_MULTILEVEL_SUPPORTED_GET = 0x04,
            ACTUATOR_MULTILEVEL_SET        = 0x01,
            ACTUATOR_MULTILEVEL_REPORT     = 0x03,
            ACTUATOR_MULTILEVEL_SUPPORTED_REPORT = 0x05,
            ACTUATOR_MULTILEVEL_GET        = 0x02
        };
        public const cmdActuatorMultilevel.cmds ACTUATOR_MULTILEVEL_SUPPORTED_GET = cmdActuatorMultilevel.cmds.ACTUATOR_MULTILEVEL_SUPPORTED_GET;
        public const cmdActuatorMultilevel.cmds ACTUATOR_MULTILEVEL_SET = cmdActuatorMultilevel.cmds.ACTUATOR_MULTILEVEL_SET;
        public const cmdActuatorMultilevel.cmds ACTUATOR_MULTILEVEL_REPORT = cmdActuatorMultilevel.cmds.ACTUATOR_MULTILEVEL_REPORT;
        public const cmdActuatorMultilevel.cmds ACTUATOR_MULTILEVEL_SUPPORTED_REPORT = cmdActuatorMultilevel.cmds.ACTUATOR_MULTILEVEL_SUPPORTED_REPORT;
        public const cmdActuatorMultilevel.cmds ACTUATOR_MULTILEVEL_GET = cmdActuatorMultilevel.cmds.ACTUATOR_MULTILEVEL_GET;
    }
}
