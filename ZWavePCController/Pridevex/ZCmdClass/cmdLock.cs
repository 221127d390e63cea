/*
 * Names the lock set, get and report command identifiers, plus an off value, in the cmds enum and
 * as matching constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdLock
    {
        public const byte LOCK_VERSION = 0x01;
        public enum cmds : int
        {
            LOCK_SET                       = 0x01,
            /// <summary>
            /// At 0x00 it is the default value of cmds, so an uninitialized cmds field or variable
            /// reads as LOCK_OFF.
            /// </summary>
            LOCK_OFF                       = 0x00,
            LOCK_REPORT                    = 0x03,
            LOCK_GET                       = 0x02
        };
        public const cmdLock.cmds LOCK_SET = cmdLock.cmds.LOCK_SET;
        public const cmdLock.cmds LOCK_OFF = cmdLock.cmds.LOCK_OFF;
        public const cmdLock.cmds LOCK_REPORT = cmdLock.cmds.LOCK_REPORT;
        public const cmdLock.cmds LOCK_GET = cmdLock.cmds.LOCK_GET;
    }
}
