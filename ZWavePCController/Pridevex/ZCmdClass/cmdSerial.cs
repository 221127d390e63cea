/*
 * Names the serial get and report command identifiers as cmds enum members and as class constants
 * that carry the same values.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdSerial
    {
        public const byte SERIAL_VERSION = 0x01;
        public enum cmds : int
        {
            SERIAL_GET                     = 0x01,
            SERIAL_REPORT                  = 0x02
        };
        public const cmdSerial.cmds SERIAL_GET               = cmdSerial.cmds.SERIAL_GET;
        public const cmdSerial.cmds SERIAL_REPORT            = cmdSerial.cmds.SERIAL_REPORT;
    }
}
