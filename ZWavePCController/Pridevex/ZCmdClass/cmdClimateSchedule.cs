/*
 * Holds the codes for the climate control schedule command class: a version byte plus one enum,
 * cmds, that mixes command identifiers with bit masks, override kinds and special setpoint values.
 * The class-level constants repeat each member so callers can write
 * cmdClimateSchedule.SCHEDULE_GET; as const fields, their values are copied into calling code at
 * compile time.
 */
namespace Pridevex.ZCmdClass
{
    /// <summary>
    /// Climate control schedule command class
    /// </summary>
    public class cmdClimateSchedule
    {
        /// <summary>
        /// This is a byte constant, unlike the cmds members, so it goes into a frame without a
        /// cast.
        /// </summary>
        public const byte CLIMATE_SCHEDULE_VERSION = 1;

        public enum cmds
        {
            SCHEDULE_SET = 0x01,
            SCHEDULE_GET = 0x02,
            SCHEDULE_REPORT = 0x03,
            SCHEDULE_CHANGED_GET = 0x04,
            SCHEDULE_CHANGED_REPORT = 0x05,
            SCHEDULE_OVERRIDE_SET = 0x06,
            SCHEDULE_OVERRIDE_GET = 0x07,
            SCHEDULE_OVERRIDE_REPORT = 0x08,
            /// <summary>
            /// From here on the members are masks and field values, and several repeat command
            /// values. For example, 0x07 is both SCHEDULE_OVERRIDE_GET and this mask, and 0x03 is
            /// both SCHEDULE_REPORT and the override-type mask, so turning such a value back into a
            /// name may give either member.
            /// </summary>
            SCHEDULE_WEEKDAY_MASK = 0x07,
            /// <summary>
            /// ANDing with 0x1F keeps the low five bits (0–31): 0xB7 gives 0x17, which is 23. The
            /// 0x3F mask keeps six bits, so 0xFE gives 62, and the 0x07 weekday mask keeps three
            /// bits.
            /// </summary>
            SCHEDULE_SWITCHPOINT_HOUR_MASK = 0x1F,
            SCHEDULE_SWITCHPOINT_MINUTES_MASK = 0x3F,
            SCHEDULE_OVERRIDE_TYPE_MASK = 0x03,
            SCHEDULE_OVERRIDE_TYPE_NONE = 0x00,
            SCHEDULE_OVERRIDE_TYPE_TEMPORARY = 0x01,
            SCHEDULE_OVERRIDE_TYPE_PERMANENT = 0x02,
            SCHEDULE_SETPOINT_FROST_PROTECTION = 0x79,
            SCHEDULE_SETPOINT_ENERGY_SAVING = 0x7a,
            SCHEDULE_SETPOINT_UNUSED = 0x7f
        }

        /// <summary>
        /// Each constant has type cmds, not byte, so it still needs a cast before it is written
        /// into a frame.
        /// </summary>
        public const cmds SCHEDULE_SET = cmds.SCHEDULE_SET;
        public const cmds SCHEDULE_GET = cmds.SCHEDULE_GET;
        public const cmds SCHEDULE_REPORT = cmds.SCHEDULE_REPORT;
        public const cmds SCHEDULE_CHANGED_GET = cmds.SCHEDULE_CHANGED_GET;
        public const cmds SCHEDULE_CHANGED_REPORT = cmds.SCHEDULE_CHANGED_REPORT;
        public const cmds SCHEDULE_OVERRIDE_SET = cmds.SCHEDULE_OVERRIDE_SET;
        public const cmds SCHEDULE_OVERRIDE_GET = cmds.SCHEDULE_OVERRIDE_GET;
        public const cmds SCHEDULE_OVERRIDE_REPORT = cmds.SCHEDULE_OVERRIDE_REPORT;
        public const cmds SCHEDULE_WEEKDAY_MASK = cmds.SCHEDULE_WEEKDAY_MASK;
        public const cmds SCHEDULE_SWITCHPOINT_HOUR_MASK = cmds.SCHEDULE_SWITCHPOINT_HOUR_MASK;
        public const cmds SCHEDULE_SWITCHPOINT_MINUTES_MASK = cmds.SCHEDULE_SWITCHPOINT_MINUTES_MASK;
        public const cmds SCHEDULE_OVERRIDE_TYPE_MASK = cmds.SCHEDULE_OVERRIDE_TYPE_MASK;
        public const cmds SCHEDULE_OVERRIDE_TYPE_NONE = cmds.SCHEDULE_OVERRIDE_TYPE_NONE;
        public const cmds SCHEDULE_OVERRIDE_TYPE_TEMPORARY = cmds.SCHEDULE_OVERRIDE_TYPE_TEMPORARY;
        public const cmds SCHEDULE_OVERRIDE_TYPE_PERMANENT = cmds.SCHEDULE_OVERRIDE_TYPE_PERMANENT;
        public const cmds SCHEDULE_SETPOINT_FROST_PROTECTION = cmds.SCHEDULE_SETPOINT_FROST_PROTECTION;
        public const cmds SCHEDULE_SETPOINT_ENERGY_SAVING = cmds.SCHEDULE_SETPOINT_ENERGY_SAVING;
        public const cmds SCHEDULE_SETPOINT_UNUSED = cmds.SCHEDULE_SETPOINT_UNUSED;
    }
}
