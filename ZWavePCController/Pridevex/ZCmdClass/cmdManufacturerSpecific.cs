/*
 * Names the manufacturer-specific get and report command identifiers as cmds members and as class
 * constants with the same values.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdManufacturerSpecific
    {
        public const byte MANUFACTURER_SPECIFIC_VERSION = 0x01;
        public enum cmds : int
        {
            MANUFACTURER_SPECIFIC_GET      = 0x04,
            MANUFACTURER_SPECIFIC_REPORT   = 0x05
        };
        public const cmdManufacturerSpecific.cmds MANUFACTURER_SPECIFIC_GET = cmdManufacturerSpecific.cmds.MANUFACTURER_SPECIFIC_GET;
        public const cmdManufacturerSpecific.cmds MANUFACTURER_SPECIFIC_REPORT = cmdManufacturerSpecific.cmds.MANUFACTURER_SPECIFIC_REPORT;
    }
}
