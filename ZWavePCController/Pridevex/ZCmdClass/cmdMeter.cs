/*
 * Puts meter command identifiers, meter type and unit codes, and the masks and shifts for a packed
 * precision, scale and size byte into one int-backed enum. Every member is also exposed as a class
 * constant. Because these groups share a single enum, several names carry the same number.
 */
namespace Pridevex.ZCmdClass
{
    public class cmdMeter
    {
        public const byte METER_VERSION = 0x01;
        public enum cmds : int
        {
            METER_GET                      = 0x01,
            METER_REPORT                   = 0x02,
            METER_RESET                    = 0x10,
            /// <summary>
            /// METER_GET, METER_TYPE_ELECTRIC and METER_TYPE_WATER_CUBICFEET are all 0x01. A switch
            /// on cmds rejects two such case labels, and ToString on a shared value returns only
            /// one of its names.
            /// </summary>
            METER_TYPE_ELECTRIC            = 0x01,
            METER_TYPE_GAS                 = 0x02,
            METER_TYPE_WATER               = 0x03,
            /// <summary>
            /// These three and METER_SIZE_SHIFT are 0x00, the enum default, so an unset cmds value
            /// matches all of them.
            /// </summary>
            METER_TYPE_ELECTRIC_KWH        = 0x00,
            METER_TYPE_GAS_CUBICMETERS     = 0x00,
            METER_TYPE_WATER_CUBICMETERS   = 0x00,
            METER_TYPE_WATER_CUBICFEET     = 0x01,
            METER_TYPE_WATER_GALLONS       = 0x02,
            /// <summary>
            /// The three masks do not overlap and together cover 0xFF. For 0x4A, precision is (0x4A
            /// &amp; 0xE0) &gt;&gt; 5 = 2, scale is (0x4A &amp; 0x18) &gt;&gt; 3 = 1, and size is
            /// 0x4A &amp; 0x07 = 2.
            /// </summary>
            METER_PRECISION_MASK           = 0xE0,
            METER_PRECISION_SHIFT          = 0x05,
            METER_SCALE_MASK               = 0x18,
            METER_SCALE_SHIFT              = 0x03,
            METER_SIZE_MASK                = 0x07,
            METER_SIZE_SHIFT               = 0x00
        };
        public const cmdMeter.cmds METER_GET                 = cmdMeter.cmds.METER_GET;
        public const cmdMeter.cmds METER_REPORT              = cmdMeter.cmds.METER_REPORT;
        public const cmdMeter.cmds METER_RESET               = cmdMeter.cmds.METER_RESET;
        public const cmdMeter.cmds METER_TYPE_ELECTRIC       = cmdMeter.cmds.METER_TYPE_ELECTRIC;
        public const cmdMeter.cmds METER_TYPE_GAS            = cmdMeter.cmds.METER_TYPE_GAS;
        public const cmdMeter.cmds METER_TYPE_WATER          = cmdMeter.cmds.METER_TYPE_WATER;
        public const cmdMeter.cmds METER_TYPE_ELECTRIC_KWH   = cmdMeter.cmds.METER_TYPE_ELECTRIC_KWH;
        public const cmdMeter.cmds METER_TYPE_GAS_CUBICMETERS = cmdMeter.cmds.METER_TYPE_GAS_CUBICMETERS;
        public const cmdMeter.cmds METER_TYPE_WATER_CUBICMETERS = cmdMeter.cmds.METER_TYPE_WATER_CUBICMETERS;
        public const cmdMeter.cmds METER_TYPE_WATER_CUBICFEET = cmdMeter.cmds.METER_TYPE_WATER_CUBICFEET;
        public const cmdMeter.cmds METER_TYPE_WATER_GALLONS  = cmdMeter.cmds.METER_TYPE_WATER_GALLONS;
        public const cmdMeter.cmds METER_PRECISION_MASK      = cmdMeter.cmds.METER_PRECISION_MASK;
        public const cmdMeter.cmds METER_PRECISION_SHIFT     = cmdMeter.cmds.METER_PRECISION_SHIFT;
        public const cmdMeter.cmds METER_SCALE_MASK          = cmdMeter.cmds.METER_SCALE_MASK;
        public const cmdMeter.cmds METER_SCALE_SHIFT         = cmdMeter.cmds.METER_SCALE_SHIFT;
        public const cmdMeter.cmds METER_SIZE_MASK           = cmdMeter.cmds.METER_SIZE_MASK;
        public const cmdMeter.cmds METER_SIZE_SHIFT          = cmdMeter.cmds.METER_SIZE_SHIFT;
    }
}
