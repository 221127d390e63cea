/*
 * Names the indicator set, get and report command identifiers, once as int-backed cmds members and
 * again as same-named class constants for shorter references.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdIndicator
    {
        public const byte INDICATOR_VERSION = 0x01;
        public enum cmds : int
        {
            INDICATOR_SET                  = 0x01,
            INDICATOR_REPORT               = 0x03,
            INDICATOR_GET                  = 0x02
        };
        public const cmdIndicator.cmds INDICATOR_SET = cmdIndicator.cmds.INDICATOR_SET;
        public const cmdIndicator.cmds INDICATOR_REPORT = cmdIndicator.cmds.INDICATOR_REPORT;
        public const cmdIndicator.cmds INDICATOR_GET = cmdIndicator.cmds.INDICATOR_GET;
    }
}
