namespace Pridevex.ZCmdClass
{
    /// <summary>
    /// Multi command id (0x8F). The encapsulation frame is 0x8F 0x01, a command count and then
    /// each command as a length byte followed by its bytes.
    /// </summary>
    public class cmdMultiCmd
    {
        public const byte MULTI_CMD_VERSION = 0x01;
        public enum cmds : int
        {
            MULTI_CMD_ENCAP                = 0x01
        };
    }
}
