/*
 * Declares the association command identifiers once in the cmds enum and again as class constants
 * that alias each of the six members.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdAssociation
    {
        public const byte ASSOCIATION_VERSION = 0x01;
        /// <summary>
        /// Members are listed out of numeric order, but the values cover 0x01 to 0x06 with no gaps
        /// or duplicates, so every byte in that range casts to exactly one named member.
        /// </summary>
        public enum cmds : int
        {
            ASSOCIATION_REMOVE             = 0x04,
            ASSOCIATION_SET                = 0x01,
            ASSOCIATION_GROUPINGS_REPORT   = 0x06,
            ASSOCIATION_REPORT             = 0x03,
            ASSOCIATION_GROUPINGS_GET      = 0x05,
            ASSOCIATION_GET                = 0x02
        };
        public const cmdAssociation.cmds ASSOCIATION_REMOVE = cmdAssociation.cmds.ASSOCIATION_REMOVE;
        public const cmdAssociation.cmds ASSOCIATION_SET = cmdAssociation.cmds.ASSOCIATION_SET;
        public const cmdAssociation.cmds ASSOCIATION_GROUPINGS_REPORT = cmdAssociation.cmds.ASSOCIATION_GROUPINGS_REPORT;
        public const cmdAssociation.cmds ASSOCIATION_REPORT = cmdAssociation.cmds.ASSOCIATION_REPORT;
        public const cmdAssociation.cmds ASSOCIATION_GROUPINGS_GET = cmdAssociation.cmds.ASSOCIATION_GROUPINGS_GET;
        public const cmdAssociation.cmds ASSOCIATION_GET = cmdAssociation.cmds.ASSOCIATION_GET;
    }
}
