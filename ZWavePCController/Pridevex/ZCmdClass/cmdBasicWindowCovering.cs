/*
 * Gives the start and stop level change commands of the basic window covering class as enum
 * members and matching constants; because the enum is int-backed, each needs a cast to byte before
 * it is written into a frame.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdBasicWindowCovering
    {
        public const byte BASIC_WINDOW_COVERING_VERSION = 0x01;
        public enum cmds : int
        {
            BASIC_WINDOW_COVERING_START_LEVEL_CHANGE = 0x01,
            BASIC_WINDOW_COVERING_STOP_LEVEL_CHANGE = 0x02
        };
        public const cmdBasicWindowCovering.cmds BASIC_WINDOW_COVERING_START_LEVEL_CHANGE = cmdBasicWindowCovering.cmds.BASIC_WINDOW_COVERING_START_LEVEL_CHANGE;
        public const cmdBasicWindowCovering.cmds BASIC_WINDOW_COVERING_STOP_LEVEL_CHANGE = cmdBasicWindowCovering.cmds.BASIC_WINDOW_COVERING_STOP_LEVEL_CHANGE;
    }
}
