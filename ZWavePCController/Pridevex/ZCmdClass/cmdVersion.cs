/*
 * Names the version get and report commands and the command class version get and report commands
 * as cmds members, with matching class constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdVersion
    {
        public const byte VERSION_VERSION = 0x01;
        /// <summary>
        /// The values cover 0x11 to 0x14 in hexadecimal (17 to 20 decimal), so they do not overlap
        /// the small values used by the other classes here.
        /// </summary>
        public enum cmds : int
        {
            VERSION_COMMAND_CLASS_REPORT   = 0x14,
            VERSION_COMMAND_CLASS_GET      = 0x13,
            VERSION_REPORT                 = 0x12,
            VERSION_GET                    = 0x11
        };
        public const cmdVersion.cmds VERSION_COMMAND_CLASS_REPORT = cmdVersion.cmds.VERSION_COMMAND_CLASS_REPORT;
        public const cmdVersion.cmds VERSION_COMMAND_CLASS_GET = cmdVersion.cmds.VERSION_COMMAND_CLASS_GET;
        public const cmdVersion.cmds VERSION_REPORT = cmdVersion.cmds.VERSION_REPORT;
        public const cmdVersion.cmds VERSION_GET = cmdVersion.cmds.VERSION_GET;
    }
}
