/*
 * Names the power level set, get and report commands and the test node set, get and report
 * commands, plus a test-failed status, in one cmds enum. Each is mirrored as a class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdPowerlevel
    {
        public const byte POWERLEVEL_VERSION = 0x01;
        public enum cmds : int
        {
            POWERLEVEL_TEST_NODE_SET       = 0x04,
            POWERLEVEL_SET                 = 0x01,
            /// <summary>
            /// This is a status value, not a command. At 0x00 it is the default of cmds, so a cmds
            /// variable that was never assigned already equals ZW_TEST_FAILED.
            /// </summary>
            ZW_TEST_FAILED                 = 0x00,
            POWERLEVEL_TEST_NODE_REPORT    = 0x06,
            POWERLEVEL_REPORT              = 0x03,
            POWERLEVEL_TEST_NODE_GET       = 0x05,
            POWERLEVEL_GET                 = 0x02
        };
        public const cmdPowerlevel.cmds POWERLEVEL_TEST_NODE_SET = cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_SET;
        public const cmdPowerlevel.cmds POWERLEVEL_SET = cmdPowerlevel.cmds.POWERLEVEL_SET;
        public const cmdPowerlevel.cmds ZW_TEST_FAILED = cmdPowerlevel.cmds.ZW_TEST_FAILED;
        public const cmdPowerlevel.cmds POWERLEVEL_TEST_NODE_REPORT = cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_REPORT;
        public const cmdPowerlevel.cmds POWERLEVEL_REPORT = cmdPowerlevel.cmds.POWERLEVEL_REPORT;
        public const cmdPowerlevel.cmds POWERLEVEL_TEST_NODE_GET = cmdPowerlevel.cmds.POWERLEVEL_TEST_NODE_GET;
        public const cmdPowerlevel.cmds POWERLEVEL_GET = cmdPowerlevel.cmds.POWERLEVEL_GET;
    }
}
