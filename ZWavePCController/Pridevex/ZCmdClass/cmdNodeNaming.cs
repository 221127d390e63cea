/*
 * Names the node naming commands for setting, getting and reporting a node's name and location,
 * plus a character representation code, in one cmds enum. Each member is mirrored as a class
 * constant.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdNodeNaming
    {
        public const byte NODE_NAMING_VERSION = 0x01;
        public enum cmds : int
        {
            NODE_NAMING_NODE_LOCATION_SET  = 0x04,
            NODE_NAMING_NODE_NAME_SET      = 0x01,
            /// <summary>
            /// This is a character encoding code, not a command. At 0x00 it is also the default of
            /// cmds, so an uninitialized cmds value compares equal to it.
            /// </summary>
            ZW_CHAR_REPR_ASCII_CODE        = 0x00,
            /// <summary>
            /// The location commands use 0x04 to 0x06 and the name commands use 0x01 to 0x03, so
            /// the two triples never collide.
            /// </summary>
            NODE_NAMING_NODE_LOCATION_REPORT = 0x06,
            NODE_NAMING_NODE_NAME_REPORT   = 0x03,
            NODE_NAMING_NODE_LOCATION_GET  = 0x05,
            NODE_NAMING_NODE_NAME_GET      = 0x02
        };
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_LOCATION_SET = cmdNodeNaming.cmds.NODE_NAMING_NODE_LOCATION_SET;
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_NAME_SET = cmdNodeNaming.cmds.NODE_NAMING_NODE_NAME_SET;
        public const cmdNodeNaming.cmds ZW_CHAR_REPR_ASCII_CODE = cmdNodeNaming.cmds.ZW_CHAR_REPR_ASCII_CODE;
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_LOCATION_REPORT = cmdNodeNaming.cmds.NODE_NAMING_NODE_LOCATION_REPORT;
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_NAME_REPORT = cmdNodeNaming.cmds.NODE_NAMING_NODE_NAME_REPORT;
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_LOCATION_GET = cmdNodeNaming.cmds.NODE_NAMING_NODE_LOCATION_GET;
        public const cmdNodeNaming.cmds NODE_NAMING_NODE_NAME_GET = cmdNodeNaming.cmds.NODE_NAMING_NODE_NAME_GET;
    }
}
