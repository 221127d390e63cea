/*
 * Names the set, get and report command identifiers of the move-to-position window covering class
 * as cmds members and as matching class constants.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdMoveToPositionWindowCovering
    {
        public const byte MOVE_TO_POSITION_WINDOW_COVERING_VERSION = 0x01;
        public enum cmds : int
        {
            /// <summary>
            /// The values run from 0x01 to 0x03 with no gaps or duplicates, so a received byte in
            /// that range casts to exactly one of these names.
            /// </summary>
            MOVE_TO_POSITION_WINDOW_COVERING_SET = 0x01,
            MOVE_TO_POSITION_WINDOW_COVERING_REPORT = 0x03,
            MOVE_TO_POSITION_WINDOW_COVERING_GET = 0x02
        };
        public const cmdMoveToPositionWindowCovering.cmds MOVE_TO_POSITION_WINDOW_COVERING_SET = cmdMoveToPositionWindowCovering.cmds.MOVE_TO_POSITION_WINDOW_COVERING_SET;
        public const cmdMoveToPositionWindowCovering.cmds MOVE_TO_POSITION_WINDOW_COVERING_REPORT = cmdMoveToPositionWindowCovering.cmds.MOVE_TO_POSITION_WINDOW_COVERING_REPORT;
        public const cmdMoveToPositionWindowCovering.cmds MOVE_TO_POSITION_WINDOW_COVERING_GET = cmdMoveToPositionWindowCovering.cmds.MOVE_TO_POSITION_WINDOW_COVERING_GET;
    }
}
