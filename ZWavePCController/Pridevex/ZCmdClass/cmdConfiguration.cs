/*
 * Lists the configuration set, get and report identifiers together with a size mask in the cmds
 * enum, each repeated as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdConfiguration
    {
        public const byte CONFIGURATION_VERSION = 0x01;
        public enum cmds : int
        {
            CONFIGURATION_SET              = 0x04,
            CONFIGURATION_REPORT           = 0x06,
            CONFIGURATION_GET              = 0x05,
            /// <summary>
            /// This is a bit mask, not a command. ANDing a byte with it keeps the low three bits,
            /// so 0x84 &amp; 0x07 gives 4; there is no shift to apply.
            /// </summary>
            CONFIGURATION_SIZE_MASK        = 0x07
        };
        public const cmdConfiguration.cmds CONFIGURATION_SET = cmdConfiguration.cmds.CONFIGURATION_SET;
        public const cmdConfiguration.cmds CONFIGURATION_REPORT = cmdConfiguration.cmds.CONFIGURATION_REPORT;
        public const cmdConfiguration.cmds CONFIGURATION_GET = cmdConfiguration.cmds.CONFIGURATION_GET;
        public const cmdConfiguration.cmds CONFIGURATION_SIZE_MASK = cmdConfiguration.cmds.CONFIGURATION_SIZE_MASK;
    }
}
