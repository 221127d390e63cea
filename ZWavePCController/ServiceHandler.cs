/*
 * Answers text commands about Z-Wave nodes using the main form's node list and the poller's
 * readings. LIST? lists the nodes, and SET:D followed by an id selects one node. VAS? and VAH?
 * then report that node's watts and watt-hours. The selected node persists between calls, and
 * unknown or failed commands answer ERR.
 */
using System;
using System.Globalization;
using Pridevex.ZWave.Communication;
using Pridevex.ZCmdClass;

namespace ZWavePCController
{
    class ServiceHandler
    {
        private const string ERR = "ERR";
        private const string OK = "OK";
        
        private Form1 form;
        private Node currentNode;

        public ServiceHandler(Form1 form)
        {
            this.form = form;
        }

        /// <summary>
        /// Commands are matched exactly and are case-sensitive; SET:D only needs to be a prefix.
        /// </summary>
        public string performCommand(string command)
        {
            if (command == "LIST?")
            {
                return List();
            }
            else if (command.StartsWith("SET:D"))
            {
                return Set(command.Substring("SET:D".Length));
            }
            else if (command == "VAH?")
            {
                return WattHours();
            }
            else if (command == "VAS?")
            {
                return Watts();
            }
            return ERR;
        }

        /// <summary>
        /// Builds space-separated entries such as "D005" followed by the short generic class text,
        /// or "?" when that lookup throws.
        /// </summary>
        private string List()
        {
            string s = "";
            int n = 0;
            foreach (Node node in form.nodes)
            {
                if (n++ != 0)
                {
                    s += " ";
                }

                s += "D" + node.Id.ToString("000");

                try
                {
                    s += form.dev.WriteGenericDeviceClassShort((GenericType)node.Generic);
                }
                catch
                {
                    s += "?";
                }
            }
            return s;
        }

        /// <summary>
        /// For "SET:D005" the remainder "005" parses to 5. A non-number or an id not in the node
        /// list returns ERR and keeps the previous selection.
        /// </summary>
        private string Set(string command)
        {
            int id;
            try
            {
                id = Int32.Parse(command);
            }
            catch (Exception)
            {
                return ERR;
            }

            Node current = null;

            foreach (Node node in form.nodes)
            {
                if (node.Id == id)
                {
                    current = node;
                    break;
                }
            }

            if (current == null)
                return ERR;

            currentNode = current;
            return OK;
        }

        /// <summary>
        /// Returns ERR until SET has selected a node. A reading of 1500 is sent as "Watt=1.5E+3"
        /// with invariant culture, and a missing reading as "Watt=?".
        /// </summary>
        private string Watts()
        {
            if (currentNode == null) return ERR;
            double? watts = form.poller.GetWattsValue(currentNode.Id);
            string retv = "AU3=? AI1=? Watt=";
            if (!watts.HasValue) retv += "?";
            else retv += watts.Value.ToString("0.###E+0", CultureInfo.InvariantCulture);
            return retv;
        }

        /// <summary>
        /// Same rules as Watts, with a "Wh=" prefix and no fixed fields before it.
        /// </summary>
        private string WattHours()
        {
            if (currentNode == null) return ERR;
            double? wattHours = form.poller.GetWattHoursValue(currentNode.Id);
            string retv = "Wh=";
            if (!wattHours.HasValue) retv += "?";
            else retv += wattHours.Value.ToString("0.###E+0", CultureInfo.InvariantCulture);
            return retv;
        }
    }
}
