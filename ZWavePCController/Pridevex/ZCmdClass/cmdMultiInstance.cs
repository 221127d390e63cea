/*
 * Names the multi-instance get, report and command encapsulation identifiers, each as a cmds enum
 * member and as a same-named class constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdMultiInstance
    {
        public const byte MULTI_INSTANCE_VERSION = 0x01;
        public enum cmds : int
        {
            MULTI_INSTANCE_GET             = 0x04,
            MULTI_INSTANCE_CMD_ENCAP       = 0x06,
            MULTI_INSTANCE_REPORT          = 0x05
        };
        public const cmdMultiInstance.cmds MULTI_INSTANCE_GET = cmdMultiInstance.cmds.MULTI_INSTANCE_GET;
        public const cmdMultiInstance.cmds MULTI_INSTANCE_CMD_ENCAP = cmdMultiInstance.cmds.MULTI_INSTANCE_CMD_ENCAP;
        public const cmdMultiInstance.cmds MULTI_INSTANCE_REPORT = cmdMultiInstance.cmds.MULTI_INSTANCE_REPORT;
    }
}
