/*
 * Holds the four kick command identifiers as cmds enum members and as same-named constants; the
 * values cover 0x01 to 0x04 with no duplicates.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdKick
    {
        public const byte KICK_VERSION = 0x01;
        public enum cmds : int
        {
            KICK_REPORT                    = 0x04,
            /// <summary>
            /// It has the same value as the other set commands in this namespace, so it is told
            /// apart only by its class.
            /// </summary>
            KICK                           = 0x01,
            KICK_GET                       = 0x03,
            KICK_SET                       = 0x02
        };
        public const cmdKick.cmds KICK_REPORT = cmdKick.cmds.KICK_REPORT;
        public const cmdKick.cmds KICK = cmdKick.cmds.KICK;
        public const cmdKick.cmds KICK_GET = cmdKick.cmds.KICK_GET;
        public const cmdKick.cmds KICK_SET = cmdKick.cmds.KICK_SET;
    }
}
