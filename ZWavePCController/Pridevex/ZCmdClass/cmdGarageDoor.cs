/*
 * Names the garage door get, report, start level change and stop level change command identifiers
 * as cmds members, each copied to a class constant of the same name.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdGarageDoor
    {
        public const byte GARAGE_DOOR_VERSION = 0x01;
        /// <summary>
        /// Members are declared out of numeric order; the values still cover 0x01 to 0x04 once
        /// each, so reordering the lines changes no value.
        /// </summary>
        public enum cmds : int
        {
            GARAGE_DOOR_STOP_LEVEL_CHANGE  = 0x04,
            GARAGE_DOOR_GET                = 0x01,
            GARAGE_DOOR_START_LEVEL_CHANGE = 0x03,
            GARAGE_DOOR_REPORT             = 0x02
        };
        public const cmdGarageDoor.cmds GARAGE_DOOR_STOP_LEVEL_CHANGE = cmdGarageDoor.cmds.GARAGE_DOOR_STOP_LEVEL_CHANGE;
        public const cmdGarageDoor.cmds GARAGE_DOOR_GET = cmdGarageDoor.cmds.GARAGE_DOOR_GET;
        public const cmdGarageDoor.cmds GARAGE_DOOR_START_LEVEL_CHANGE = cmdGarageDoor.cmds.GARAGE_DOOR_START_LEVEL_CHANGE;
        public const cmdGarageDoor.cmds GARAGE_DOOR_REPORT = cmdGarageDoor.cmds.GARAGE_DOOR_REPORT;
    }
}
