/*
 * Mixes clock command identifiers with the mask and shift values for a packed hour and weekday
 * byte in one enum, and mirrors each member as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdClock
    {
        public const byte CLOCK_VERSION = 0x01;
        public enum cmds : int
        {
            /// <summary>
            /// The hour sits in bits 0 to 4 and the weekday in bits 5 to 7. For 0x6E, (0x6E &amp;
            /// 0xE0) &gt;&gt; 5 gives 3 and 0x6E &amp; 0x1F gives 14.
            /// </summary>
            CLOCK_HOUR_MASK                = 0x1F,
            CLOCK_HOUR_SHIFT               = 0x00,
            CLOCK_WEEKDAY_MASK             = 0xE0,
            /// <summary>
            /// Equal to CLOCK_GET (0x05), so these two cannot both be case labels in one switch on
            /// cmds.
            /// </summary>
            CLOCK_WEEKDAY_SHIFT            = 0x05,
            CLOCK_SET                      = 0x04,
            CLOCK_REPORT                   = 0x06,
            CLOCK_GET                      = 0x05
        };
        public const cmdClock.cmds CLOCK_HOUR_MASK = cmdClock.cmds.CLOCK_HOUR_MASK;
        public const cmdClock.cmds CLOCK_HOUR_SHIFT = cmdClock.cmds.CLOCK_HOUR_SHIFT;
        public const cmdClock.cmds CLOCK_WEEKDAY_MASK = cmdClock.cmds.CLOCK_WEEKDAY_MASK;
        public const cmdClock.cmds CLOCK_WEEKDAY_SHIFT = cmdClock.cmds.CLOCK_WEEKDAY_SHIFT;
        public const cmdClock.cmds CLOCK_SET = cmdClock.cmds.CLOCK_SET;
        public const cmdClock.cmds CLOCK_REPORT = cmdClock.cmds.CLOCK_REPORT;
        public const cmdClock.cmds CLOCK_GET = cmdClock.cmds.CLOCK_GET;
    }
}
