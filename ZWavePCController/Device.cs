/*
 * Turns node type values into yes/no category checks and into display text. The IsAccepted methods
 * test a GenericType against fixed sets that overlap, so one node can fall into several
 * categories. The Write methods get an enum or lookup name, cut off a fixed prefix and pass the
 * rest to ToHumanString for words or to ToShortString for initials.
 */
using System;
using System.Text;
using Pridevex.ZWave.Communication;
using Pridevex.ZCmdClass;
using System.Globalization;

namespace ZWavePCController
{
    public class Device
    {
        /// <summary>
        /// Types accepted as ordinary nodes; repeater slave also appears in the controller list, so
        /// a node of that type passes both checks.
        /// </summary>
        public bool IsAcceptedNodeType(GenericType nodeType)
        {
            return 
                nodeType == GenericType.GENERIC_TYPE_REPEATER_SLAVE ||
                nodeType == GenericType.GENERIC_TYPE_SWITCH_BINARY ||
                nodeType == GenericType.GENERIC_TYPE_SWITCH_MULTILEVEL ||
                nodeType == GenericType.GENERIC_TYPE_SENSOR_BINARY ||
                nodeType == GenericType.GENERIC_TYPE_SENSOR_MULTILEVEL ||
                nodeType == GenericType.GENERIC_TYPE_METER_PULSE ||
                nodeType == GenericType.GENERIC_TYPE_METER ||
                nodeType == GenericType.GENERIC_TYPE_ENTRY_CONTROL ||
                nodeType == GenericType.GENERIC_TYPE_NON_INTEROPERABLE ||
                nodeType == GenericType.GENERIC_TYPE_SEMI_INTEROPERABLE ||
                nodeType == GenericType.GENERIC_TYPE_SWITCH_REMOTE ||
                nodeType == GenericType.GENERIC_TYPE_SWITCH_TOGGLE;
        }

        /// <summary>
        /// Thermostats count as controllers here, and repeater slaves pass this check as well as
        /// IsAcceptedNodeType, so callers that test both must expect one node to match twice.
        /// </summary>
        public bool IsAcceptedControllerType(GenericType nodeType)
        {
            return
                nodeType == GenericType.GENERIC_TYPE_STATIC_CONTROLLER ||
                nodeType == GenericType.GENERIC_TYPE_GENERIC_CONTROLLER ||
                nodeType == GenericType.GENERIC_TYPE_REPEATER_SLAVE ||
                nodeType == GenericType.GENERIC_TYPE_THERMOSTAT;
        }

        /// <summary>
        /// Both sensor types are also in the ordinary node list, so this narrows that set rather
        /// than adding to it.
        /// </summary>
        public bool IsAcceptedSensorType(GenericType nodeType)
        {
            return
                nodeType == GenericType.GENERIC_TYPE_SENSOR_BINARY ||
                nodeType == GenericType.GENERIC_TYPE_SENSOR_MULTILEVEL;
        }

        /// <summary>
        /// Remote and toggle switches are accepted as nodes but not as switches here; only binary
        /// and multilevel switches pass.
        /// </summary>
        public bool IsAcceptedSwitchType(GenericType nodeType)
        {
            return
                nodeType == GenericType.GENERIC_TYPE_SWITCH_BINARY ||
                nodeType == GenericType.GENERIC_TYPE_SWITCH_MULTILEVEL;
        }

        public string WriteBasicDeviceClass(byte basic)
        {
            // The byte is cast with no range check, so any value without a named case reaches the
            // default branch instead of throwing.
            switch ((DeviceClass)basic)
            {
                case DeviceClass.BASIC_TYPE_CONTROLLER:
                    return "Controller";
                case DeviceClass.BASIC_TYPE_STATIC_CONTROLLER:
                    return "Static Controller";
                case DeviceClass.BASIC_TYPE_SLAVE:
                    return "Slave";
                case DeviceClass.BASIC_TYPE_ROUTING_SLAVE:
                    return "Routing Slave";
                default:
                    // Unknown classes are shown as their decimal number.
                    return basic.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Turns an underscore-separated name into words with capitals at the start:
        /// "SWITCH_BINARY" gives "Switch Binary". Capitals are set after every underscore, so
        /// "A__B" gives "A  B".
        /// </summary>
        public string ToHumanString(string cmd)
        {
            if (cmd == null) throw new ArgumentNullException("cmd");

            StringBuilder r = new StringBuilder();
            bool capitalize = true;
            // An empty string gives an empty result. Case is mapped with the current culture, so
            // the output can differ between machines for letters such as I.
            foreach (char c in cmd)
            {
                if (c == '_')
                {
                    capitalize = true;
                    r = r.Append(" ");
                }
                else if (capitalize)
                {
                    r = r.Append(c.ToString().ToUpper(CultureInfo.CurrentCulture));
                    capitalize = false;
                }
                else
                {
                    r = r.Append(c.ToString().ToLower(CultureInfo.CurrentCulture));
                }
            }
            return r.ToString();
        }

        /// <summary>
        /// Keeps just the first letter of each underscore-separated word: "SWITCH_MULTILEVEL" gives
        /// "SM".
        /// </summary>
        public string ToShortString(string cmd)
        {
            if (cmd == null) throw new ArgumentNullException("cmd");

            StringBuilder r = new StringBuilder();
            bool capitalize = true;
            // Underscores add nothing to the result here, so "_A__B" gives "AB", and a name with
            // no underscores gives its single first letter, e.g. "THERMOSTAT" gives "T".
            foreach (char c in cmd)
            {
                if (c == '_')
                {
                    capitalize = true;
                }
                else if (capitalize)
                {
                    r = r.Append(c.ToString().ToUpper(CultureInfo.CurrentCulture));
                    capitalize = false;
                }
            }
            return r.ToString();
        }

        public string WriteGenericDeviceClass(GenericType nodeType)
        {
            // Relies on each enum name beginning with "GENERIC_TYPE_". An undefined value formats
            // as a number and Substring throws.
            string s = nodeType.ToString().Substring("GENERIC_TYPE_".Length);
            return ToHumanString(s);
        }

        public string WriteGenericDeviceClassShort(GenericType nodeType)
        {
            // The initials from this method form the type suffix in the LIST? reply of
            // ServiceHandler, e.g. "D005SB"; an undefined value makes Substring throw, which that
            // caller catches and turns into "?".
            string s = nodeType.ToString().Substring("GENERIC_TYPE_".Length);
            return ToShortString(s);
        }

        public string WriteSpecificDeviceClass(
            byte generic,
            byte specific)
        {
            // Also relies on the "SPECIFIC_TYPE_" prefix; a shorter string makes Substring throw.
            string s = DeviceTypes.GetSpecificDeviceTypeString(generic, specific).Substring(
                "SPECIFIC_TYPE_".Length);
            // For a lookup result such as "SPECIFIC_TYPE_POWER_SWITCH_BINARY" the prefix is
            // dropped and this gives "Power Switch Binary".
            return ToHumanString(s);
        }

        public string WriteCommandClass(byte cmdClass)
        {
            // The byte is cast to the cmdClass enum without checking; a value with no name formats
            // as at most three digits, shorter than the prefix, so Substring throws
            // ArgumentOutOfRangeException.
            string s = ((cmdClass)cmdClass).ToString().Substring("COMMAND_CLASS_".Length);
            return ToHumanString(s);
        }

    }
}
