/*
 * Names the protection set, get and report identifiers and an off value in the cmds enum and as
 * same-named constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdProtection
    {
        public const byte PROTECTION_VERSION = 0x01;
        public enum cmds : int
        {
            PROTECTION_SET                 = 0x01,
            /// <summary>
            /// At 0x00 it is the default value of cmds, so an uninitialized cmds reads as
            /// PROTECTION_OFF.
            /// </summary>
            PROTECTION_OFF                 = 0x00,
            PROTECTION_REPORT              = 0x03,
            PROTECTION_GET                 = 0x02
        };
        public const cmdProtection.cmds PROTECTION_SET = cmdProtection.cmds.PROTECTION_SET;
        public const cmdProtection.cmds PROTECTION_OFF = cmdProtection.cmds.PROTECTION_OFF;
        public const cmdProtection.cmds PROTECTION_REPORT = cmdProtection.cmds.PROTECTION_REPORT;
        public const cmdProtection.cmds PROTECTION_GET = cmdProtection.cmds.PROTECTION_GET;
    }
}
