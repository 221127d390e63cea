/*
 * Names the two alarm command identifiers, both as cmds enum members and as same-named class
 * constants with identical values.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdAlarm
    {
        public const byte ALARM_VERSION = 0x01;
        public enum cmds : int
        {
            ALARM_GET                      = 0x04,
            ALARM_REPORT                   = 0x05
        };
        public const cmdAlarm.cmds ALARM_GET = cmdAlarm.cmds.ALARM_GET;
        public const cmdAlarm.cmds ALARM_REPORT = cmdAlarm.cmds.ALARM_REPORT;
    }
}
