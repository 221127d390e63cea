/*
 * Names the battery get and report command identifiers as cmds enum members and as class constants
 * with the same values.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdBattery
    {
        public const byte BATTERY_VERSION = 0x01;
        public enum cmds : int
        {
            BATTERY_REPORT                 = 0x03,
            BATTERY_GET                    = 0x02
        };
        public const cmdBattery.cmds BATTERY_REPORT = cmdBattery.cmds.BATTERY_REPORT;
        public const cmdBattery.cmds BATTERY_GET = cmdBattery.cmds.BATTERY_GET;
    }
}
