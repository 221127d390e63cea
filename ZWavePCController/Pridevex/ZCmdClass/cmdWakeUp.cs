/*
 * Names the wake-up interval set, get and report commands, the notification, and the
 * no-more-information command as cmds members. Each is mirrored as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdWakeUp
    {
        public const byte WAKE_UP_VERSION = 0x01;
        /// <summary>
        /// The values cover 0x04 to 0x08 once each, so a byte below 0x04 or above 0x08 casts to a
        /// cmds value with no name.
        /// </summary>
        public enum cmds : int
        {
            WAKE_UP_INTERVAL_SET           = 0x04,
            WAKE_UP_INTERVAL_REPORT        = 0x06,
            WAKE_UP_NO_MORE_INFORMATION    = 0x08,
            WAKE_UP_INTERVAL_GET           = 0x05,
            WAKE_UP_NOTIFICATION           = 0x07
        };
        public const cmdWakeUp.cmds WAKE_UP_INTERVAL_SET = cmdWakeUp.cmds.WAKE_UP_INTERVAL_SET;
        public const cmdWakeUp.cmds WAKE_UP_INTERVAL_REPORT = cmdWakeUp.cmds.WAKE_UP_INTERVAL_REPORT;
        public const cmdWakeUp.cmds WAKE_UP_NO_MORE_INFORMATION = cmdWakeUp.cmds.WAKE_UP_NO_MORE_INFORMATION;
        public const cmdWakeUp.cmds WAKE_UP_INTERVAL_GET = cmdWakeUp.cmds.WAKE_UP_INTERVAL_GET;
        public const cmdWakeUp.cmds WAKE_UP_NOTIFICATION = cmdWakeUp.cmds.WAKE_UP_NOTIFICATION;
    }
}
