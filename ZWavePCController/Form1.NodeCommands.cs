/*
 * Turns selections in the node list view into Z-Wave commands for the controller PC form, and
 * shows each outcome as status text. Group fills the shared nodeList from the selected rows; the
 * send handlers then either transmit at once to listening nodes or queue a CommandClass through
 * AddCommand for nodes that are not listening. The fields failednode, nodeList, clsno, command and
 * custclscmd carry state between handlers and callbacks, so one handler's result is read by
 * another. Each long operation calls EnableButtons(false, …) first and EnableButtons(true, false)
 * once it ends or fails. Failed-node replacement is started by a button and finished by the
 * NodeFailed callback.
 */
using System;
using System.Threading;
using System.Resources;
using System.Timers;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;

using Pridevex.ZWave;
using Pridevex.ZWave.Communication;
using ZWaveCmdClass.ZW_cmd_classes;
using Pridevex.ZCmdClass;

namespace ZWavePCController
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds one Basic Set frame and sends it to every selected node in a single multi-node
        /// call. For on, NODE_BROADCAST is the frame's value byte; for off, the value is 0x00.
        /// </summary>
        private void GroupOnOff(bool on)
        {
            // Group may leave nodeList empty when the selection is out of range or holds only the
            // controller itself; then nothing is sent and the buttons are not touched.
            Group();
            if (nodeList.Count > 0)
            {
                byte[] data;
                if (on)
                    data = ZW_class.ZW_BasicSetFrame(NODE_BROADCAST);
                else
                    data = ZW_class.ZW_BasicSetFrame(0x00);
                EnableButtons(false, true);
                // One call covers the whole list, so a single status is reported for the group
                // rather than one per node.
                TXStatus status = applicationLayer.ZWaveSendDataMulti(nodeList, data, TXOption.AUTO_ROUTE | TXOption.ACK);
                if (status == TXStatus.Success)
                    ThreadSafe_labelStatusFieldText = (on)?"Group ON": "Group OFF";
                else
                    Status(status);
                // Buttons are re-enabled on success and on failure alike, since the multi send
                // returns its status at once.
                EnableButtons(true, false);
            }
        }
        /// <summary>
        /// Maps a send status to a status-bar message. Only the six listed values get their own
        /// text; every other value gets the generic unknown-status text.
        /// </summary>
        private void Status(TXStatus txStatus)
        {
            switch (txStatus)
            {
                case TXStatus.ApplicationStsNoAck:
                    this.ThreadSafe_labelStatusFieldText = "No ACK received";
                    break;
                case TXStatus.ApplicationStsNoResponse:
                    this.ThreadSafe_labelStatusFieldText = "Response is missing";
                    break;
                case TXStatus.FrameNotSent:
                    this.ThreadSafe_labelStatusFieldText = "Command not sent!!";
                    break;
                case TXStatus.ReTransmissionError:
                    this.ThreadSafe_labelStatusFieldText = "Retransmission error";
                    break;
                case TXStatus.RouteError:
                    this.ThreadSafe_labelStatusFieldText = "No routes found";
                    break;
                case TXStatus.Success:
                    this.ThreadSafe_labelStatusFieldText = "Operation completed";
                    break;
                default:
                    this.ThreadSafe_labelStatusFieldText = "Unknown send status !!";
                    break;
            }
        }
        /// <summary>
        /// Rebuilds nodeList from the rows selected in listViewNodes, which must number from 1 to
        /// 64. Outside that range the list is left empty and a message is shown instead.
        /// </summary>
        private void Group()
        {
            nodeList.Clear();
            ListView.SelectedListViewItemCollection items = listViewNodes.SelectedItems;
            // Both range checks return after the Clear, so callers see an empty nodeList and check
            // its Count rather than a return value.
            if (items.Count > 64)
            {
                this.ThreadSafe_labelStatusFieldText = "Max 64 nodes in a Group";
                return;
            }
            if (items.Count < 1)
            {
                this.ThreadSafe_labelStatusFieldText = "Minimum 1 node in a Group";
                return;
            }
            foreach (ListViewItem item in items)
            {
                // Each row's text must be a decimal node id from 0 to 255; Convert.ToByte throws
                // on other text or on larger numbers, and Group does not catch that.
                byte nodeID = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
                // The controller's own id is skipped with a message; any other ids still go into
                // the list, so a selection of the controller plus node 5 sends to node 5 only.
                if (nodeID == controllerNode)
                    this.ThreadSafe_labelStatusFieldText = "Can not send command to itself.";
                else
                    nodeList.Add(nodeID);
            }
        }
        /// <summary>
        /// Same as Group but with no count limits and no messages, so an empty or very large
        /// selection simply yields that many ids, minus the controller's own.
        /// </summary>
        private void GroupUnchecked()
        {
            nodeList.Clear();
            ListView.SelectedListViewItemCollection items = listViewNodes.SelectedItems;
            foreach (ListViewItem item in items)
            {
                byte nodeID = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
                if (nodeID == controllerNode)
                    continue;
                nodeList.Add(nodeID);
            }
        }
        /// <summary>
        /// Sends a Basic Get to each selected node. Listening nodes get it at once; other nodes get
        /// it queued with AddCommand, to be sent when the node wakes.
        /// </summary>
        private void buttonGetReport_Click(object sender, System.EventArgs e)
        {
            Group();
            if (nodeList.Count > 0)
            {
                ThreadSafe_labelStatusFieldText = "Group Level";
                EnableButtons(false, true);
                // failednode is shared with other handlers, so it is cleared here so that only
                // failures from this loop are reported afterwards.
                this.failednode = 0x00;
                for (int i = 0; i < nodeList.Count; i++)
                {
                    Node node = applicationLayer.GetNode((byte)nodeList[i]);
                    // A node that is not listening cannot take the frame now, so the command is
                    // stored per node and sent later.
                    if (!node.IsNodeListening())
                    {
                        CommandClass cmdCls = new CommandClass(DataFrame.CommandType.CmdTypeBasic,
                            ZW_class.ZW_BasicGetFrame());
                        this.AddCommand((byte)nodeList[i], cmdCls);
                        ThreadSafe_labelStatusFieldText = "Sending Get Request when node awakes";
                    }
                    else
                    {
                        TXStatus s = applicationLayer.ZWaveSendData((byte)nodeList[i], ZW_class.ZW_BasicGetFrame(), TXOption.AUTO_ROUTE | TXOption.ACK);
                        this.ThreadSafe_labelStatusFieldText = s.ToString();
                        // A route error is not recorded as a failure; any other non-success status
                        // stores that node's id, so after the loop failednode holds the last
                        // failing node.
                        if (s != TXStatus.Success && s != TXStatus.RouteError)
                            this.failednode = (byte)nodeList[i];
                        // failednode is cleared before the loop, so only a failure of this
                        // report suppresses the per-node text.
                        if (this.failednode == 0x00)
                            ThreadSafe_labelStatusFieldText = nodeList[i].ToString() + " - Basic GET";
                    }
                }
                // A nonzero failednode overrides the per-node text with a single failure message
                // naming that node.
                if (this.failednode != 0x00)
                    ThreadSafe_labelStatusFieldText = "Get Report failed at node " + this.failednode.ToString("0", CultureInfo.CurrentCulture);
                EnableButtons(true, false);
            }
            else
            {
                ThreadSafe_labelStatusFieldText = "No valid nodes selected";
                EnableButtons(true, false);
            }
        }
        /// <summary>
        /// Requests the node information frame of the selected node, after clearing the info view.
        /// With several rows selected, the last one in the selection is used.
        /// </summary>
        private void buttonGetNodeInfo_Click(object sender, System.EventArgs e)
        {
            byte node = 0;

            try
            {
                ResetNodeInfoView();
                ListView.SelectedListViewItemCollection items = listViewNodes.SelectedItems;
                // If nothing is selected, node stays 0 and goes on to the presence check below.
                foreach (ListViewItem item in items)
                {
                    node = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
                }
                // The returns inside the try come before EnableButtons(false, …), so the buttons
                // are still enabled at that point.
                if (node == controllerNode)
                {
                    ThreadSafe_labelStatusFieldText = "Can not request itself.";
                    return;
                }
            }
            catch
            {
                ThreadSafe_labelStatusFieldText = "Node Id is not valid";
                return;
            }
            // Nodes unknown to the application layer are rejected here, before any frame is built.
            if (!applicationLayer.IsNodePresent(node))
            {
                ThreadSafe_labelStatusFieldText = "No node with this Id exist in the Network";
                EnableButtons(true, false);
                return;
            }
            EnableButtons(false, true);

            Node pNode = applicationLayer.GetNode(node);
            // Only a routing slave that is not listening gets a queued request; every other node
            // type is asked directly, whether it is listening or not.
            if (!pNode.IsNodeListening() && pNode.Basic == (byte)DeviceClass.BASIC_TYPE_ROUTING_SLAVE)
            {
                CommandClass cmdCls = new CommandClass(DataFrame.CommandType.CmdTypeRequestNodeInfoFrame, new byte[0]);
                this.AddCommand(node, cmdCls);
                ThreadSafe_labelStatusFieldText = "Request NodeInfo when awakes";
                EnableButtons(true, false);
            }
            else
            {
                // On success the buttons stay disabled here and the status text is left unchanged.
                TXStatus val = applicationLayer.ZWaveRequestNodeInfo(node);
                if (val != TXStatus.Success)
                {
                    ThreadSafe_labelStatusFieldText = "Send Error:";
                    EnableButtons(true, false);
                }
            }
        }
        /// <summary>
        /// Walks applicationLayer.NodeList and gives each routing slave a SUC return route and each
        /// other static controller the SUC id. LastSUCRouteTo is a set of ids already handled that
        /// persists between calls and is not cleared here.
        /// </summary>
        private void SendSUCRoutes()
        {
            EnableButtons(false, false);
            for(int i = 0; i < applicationLayer.NodeList.Length; i++)
            {
                if (applicationLayer.NodeList[i].Basic == (byte)DeviceClass.BASIC_TYPE_ROUTING_SLAVE)
                {
                    // An id is added to LastSUCRouteTo before its command goes out, so the scan
                    // never handles the same node twice.
                    if (!LastSUCRouteTo.Contains(applicationLayer.NodeList[i].Id))
                    {
                        LastSUCRouteTo.Add(applicationLayer.NodeList[i].Id);
                        // A listening slave is assigned at once; a sleeping one gets a queued
                        // CmdTypeAssignSUCRoute for when it wakes.
                        if (applicationLayer.NodeList[i].IsNodeListening())
                        {
                            applicationLayer.ZWaveAssignSucReturnRoute(applicationLayer.NodeList[i].Id);
                            // After each direct send the scan restarts from the first node; ids
                            // already in LastSUCRouteTo are skipped, so every nested call handles
                            // one more node and the recursion depth is at most the number of such
                            // nodes.
                            SendSUCRoutes();
                        }
                        else
                        {
                            CommandClass cmdCls = new CommandClass(DataFrame.CommandType.CmdTypeAssignSUCRoute, new byte[0]);
                            this.AddCommand(applicationLayer.NodeList[i].Id, cmdCls);
                            ThreadSafe_labelStatusFieldText = string.Format(CultureInfo.CurrentCulture, "Assign Route when Node Id {0} awakes", applicationLayer.NodeList[i].Id);
                        }
                    }
                }
                else if (applicationLayer.NodeList[i].Basic == (byte)DeviceClass.BASIC_TYPE_STATIC_CONTROLLER)
                {
                    if (!LastSUCRouteTo.Contains(applicationLayer.NodeList[i].Id))
                    {
                        // The controller's own id is never added to LastSUCRouteTo, so every later
                        // scan tests it again and skips it again.
                        if (applicationLayer.NodeList[i].Id != controllerNode)
                        {
                            LastSUCRouteTo.Add(applicationLayer.NodeList[i].Id);
                            applicationLayer.ZWaveSendSucId(applicationLayer.NodeList[i].Id, TXOption.AUTO_ROUTE | TXOption.ACK);
                            SendSUCRoutes();
                        }
                    }
                }
            }
            // Each nested call also reaches this line, so buttons are re-enabled as the inner
            // calls return, not only once at the end.
            EnableButtons(true, false);
        }
	
        /// <summary>
        /// Starts replacement of each selected node, with the same 1 to 64 selection limits as
        /// Group. The result comes back later through NodeFailed.
        /// </summary>
        private void buttonReplaceFailedNode_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = listViewNodes.SelectedItems;
            if (items.Count > 64)
            {
                this.ThreadSafe_labelStatusFieldText = "Max 64 nodes in a Group";
                return;
            }
            if (items.Count < 1)
            {
                this.ThreadSafe_labelStatusFieldText = "Minimum 1 node in a Group";
                return;
            }
            foreach (ListViewItem item in items)
            {
                byte nodeId = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
                Node node = applicationLayer.GetNode(nodeId);

                // Is it assumed that the user wants to replace a failed node by selection one in the view
                if (!node.IsNodeListening() && MessageBox.Show("Continuing will replace the non listening node even though it is not failing.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    return;

                EnableButtons(false, true);
                // failednode is set before the call so the NodeFailed callback can show the node
                // id; with several nodes selected it holds the last one started.
                failednode = nodeId;
                // A false result means the start request was not accepted; the buttons are then
                // re-enabled here, otherwise NodeFailed re-enables them.
                bool ret = applicationLayer.ZWaveReplaceFailedNode(nodeId);
                if (!ret)
                {
                    ThreadSafe_labelStatusFieldText = "Invalid response";
                    EnableButtons(true, false);
                }
            }
        }

        /// <summary>
        /// Handles the replace-failed-node callback, which can arrive on another thread. Status
        /// text and buttons are set here according to the stage reported.
        /// </summary>
        private void NodeFailed(object sender, NodeFailedEventArgs e)
        {
            // Calls from other threads are re-run on the form's thread through Invoke and then
            // return, so the code below always runs on formThread.
            if (!formThread.Equals(Thread.CurrentThread))
            {
                this.Invoke(new EventHandler<NodeFailedEventArgs>(NodeFailed), new object[] { this, e });
                return;
            }

            // When ReturnValue is true, Status is the start result: 0x00 means started and keeps
            // buttons disabled, the listed bit values mean aborted, and any other value also
            // re-enables the buttons.
            if (e.ReturnValue == true)
            {
                switch (e.Status)
                {
                    case 0x00: // Node replace process started
                        this.ThreadSafe_labelStatusFieldText = "Replace Failed Node Started";
                        EnableButtons(false, true);
                        break;

                    case 0x02: // Controller is not the Primary network controller
                        this.ThreadSafe_labelStatusFieldText = "Aborted, not primary/inclusion/SIS Controller";
                        EnableButtons(true, false);
                        break;

                    case 0x04: // Callback pointer in the request is empty
                        this.ThreadSafe_labelStatusFieldText = "Aborted, no callback function is used";
                        EnableButtons(true, false);
                        break;

                    case 0x08: // Node is not failing
                        this.ThreadSafe_labelStatusFieldText = "Aborted, Node is not failing";
                        EnableButtons(true, false);
                        break;

                    case 0x10: // Replacing process is busy
                        this.ThreadSafe_labelStatusFieldText = "Aborted, replacing process is busy";
                        EnableButtons(true, false);
                        break;

                    case 0x20: // Transmitter is busy
                        this.ThreadSafe_labelStatusFieldText = "Aborted, transmitter is busy";
                        EnableButtons(true, false);
                        break;

                    default:
                        this.ThreadSafe_labelStatusFieldText = "Unhandled return value";
                        EnableButtons(true, false);
                        break;
                }
            }
            else
            {
                // Otherwise Status is a progress value; only the waiting stage keeps the operation
                // open, while every other value, including unlisted ones, clears failednode and
                // re-enables the buttons.
                bool disableButtons = true;

                switch ((NodeFailedStatus)e.Status)
                {
                    case NodeFailedStatus.WaitingForReplacement:
                        EnableButtons(false, true);
                        // The prompt depends on whether a node id server is present or this
                        // controller is the real primary, which picks between the two ways to
                        // supply the new node.
                        if (applicationLayer.NodeIdServerPresent || applicationLayer.ControllerIsRealPrimary)
                            this.ThreadSafe_labelStatusFieldText = "Failed node[" + failednode.ToString("00", CultureInfo.CurrentCulture) + "] Press button Receive Information.";
                        else
                            this.ThreadSafe_labelStatusFieldText = "Failed node[" + failednode.ToString("00", CultureInfo.CurrentCulture) + "] Replace-press button on new node.";
                        disableButtons = false;
                        break;
                    case NodeFailedStatus.NodeReplaceProcessCompleted:    // NODE REPLACE PROCESS COMPLETED
                        this.ThreadSafe_labelStatusFieldText = "Failed node [" + this.failednode.ToString("00", CultureInfo.CurrentCulture) + "] has been replaced.";
                        break;
                    case NodeFailedStatus.NodeReplaceProcessFailed:    // NODE REPLACE PROCESS FAILED
                        this.ThreadSafe_labelStatusFieldText = "Failed node [" + this.failednode.ToString("00", CultureInfo.CurrentCulture) + "] could not be replaced.";
                        break;
                }
                // failednode is cleared only when the operation ends, so the waiting stage and the
                // final message can both name the node.
                if (disableButtons)
                {
                    failednode = 0;
                    EnableButtons(true, false);
                }
            }
        }

        /// <summary>
        /// Removes each selected failed node, with the same 1 to 64 limits, and reads both the
        /// start result and the final status from the DataPacket array the call returns.
        /// </summary>
        private void buttonRemFail_Click(object sender, System.EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = listViewNodes.SelectedItems;
            byte status = 0;
            if (items.Count > 64)
            {
                this.ThreadSafe_labelStatusFieldText = "Max 64 nodes in a Group";
                return;
            }
            if (items.Count < 1)
            {
                this.ThreadSafe_labelStatusFieldText = "Minimum 1 node in a Group";
                return;
            }
            foreach (ListViewItem item in items)
            {
                byte nodeId = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
                Node node = applicationLayer.GetNode(nodeId);
                // Is it assumed that the user wants to replace a failed node by selection one in the view
                if (!node.IsNodeListening() && MessageBox.Show("Continuing will replace the non-listening node even"
                    + " though it is not failing", "Warning", MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.Cancel)
                    return;
                EnableButtons(false, true);

                // res[0] carries the start result. res[1], when present, carries the final status.
                // If res[1] is missing, the catch shows a box and the status is shown as unknown.
                DataPacket[] res = applicationLayer.ZWaveRemoveFailedNodeId(nodeId);
                // The first payload byte of res[0] is the start code, checked against the same
                // values NodeFailed uses for its start results.
                byte ret = res[0].GetPayload()[0];
                // Start codes not listed here leave the status text as it was and go on to the
                // next node.
                switch (ret)
                {
                    case 0x00: // Remove node start Success
                        this.ThreadSafe_labelStatusFieldText = "Remove node started";
                        try
                        {
                            status = res[1].GetPayload()[0];
                        }
                        catch
                        {
                            MessageBox.Show("res[0]" + res[0].GetPayload()[0] + "status" + status);
                            // No final status came: it is shown as unknown, not as success.
                            status = 0xFF;
                        }
                        // For example, a start code of 0x00 with a final Removed status drops the
                        // node from the list view; with res[1] absent, status becomes 0xFF and the
                        // text reads unknown.
                        switch ((NodeFailedStatus)status)
                        {
                            case NodeFailedStatus.NodeOk:
                                this.ThreadSafe_labelStatusFieldText = "Node is working properly.";
                                break;
                            case NodeFailedStatus.NotRemoved:
                                this.ThreadSafe_labelStatusFieldText = "Node was not removed. Removing process can not be completed.";
                                break;

                            // Only a Removed status means the controller removed the node, so only
                            // then is it dropped from the local list and failednode cleared.
                            case NodeFailedStatus.Removed:				// Node has been removed from network
                                RemoveNode(nodeId);
                                failednode = 0x00;
                                this.ThreadSafe_labelStatusFieldText = "Node has been removed from the network";
                                break;
                            default:
                                // Unknown fail number, do nothing
                                this.ThreadSafe_labelStatusFieldText = "Unknown send status !!";
                                break;
                        }
                        break;
                    case 0x02: // Remove node started Fail

                        this.ThreadSafe_labelStatusFieldText = "Aborted, not primary/inclusion/SIS Controller";
                        EnableButtons(true, false);
                        break;
                    case 0x04: // Remove node started Fail

                        this.ThreadSafe_labelStatusFieldText = "Aborted, no callback function is used";
                        EnableButtons(true, false);
                        break;
                    case 0x08: // Remove node started Fail

                        this.ThreadSafe_labelStatusFieldText = "Aborted, Node is not failing";
                        EnableButtons(true, false);
                        break;
                    case 0x10: // Remove node started Fail

                        this.ThreadSafe_labelStatusFieldText = "Aborted, replacing process is busy";
                        EnableButtons(true, false);
                        break;
                    case 0x20: // Remove node started Fail

                        this.ThreadSafe_labelStatusFieldText = "Aborted, transmitter is busy";
                        EnableButtons(true, false);
                        break;
                }
            }
            // Buttons are re-enabled once after the loop, whatever the outcome of each node.
            EnableButtons(true, false);
        }
        private void ClearFields()
        {
            textBoxVal.Clear();
            textBoxConfigParam.Clear();
            textBoxConfigValue.Clear();
            textBoxWakeupTime.Clear();
        }

        /// <summary>
        /// Blanks the value column of the node info view. The loop expects listViewNodeInfo to hold
        /// at least six rows, each with a second sub-item; fewer makes the indexer throw.
        /// </summary>
        private void ResetNodeInfoView()
        {
            const int NUMOFITEMS = 6;

            for (int i = 0; i < NUMOFITEMS; i++)
                this.listViewNodeInfo.Items[i].SubItems[1].Text = "";
        }

        /// <summary>
        /// Resets the controller to defaults and reloads the form's data.
        /// </summary>
        private void buttonResetController_Click(object sender, System.EventArgs e)
        {
            EnableButtons(false, false);

            this.ThreadSafe_labelStatusFieldText = "Resetting Controller";
            // _framesToSend is emptied first, so commands queued for sleeping nodes of the old
            // network are not sent after the reset.
            this._framesToSend.Clear();
            applicationLayer.ZWaveSetDefault();
            UpdateSucSisFlag();
            // Stored EEPROM data of the supported classes is cleared before LoadData, so the
            // reload does not bring old values back.
            this.SupportedClasses.ClearEEPROMData();
            this.LoadData("Controller reset");

            EnableButtons(true, false);
        }

        /// <summary>
        /// SIS takes precedence when both boxes are checked; with neither checked,
        /// select_SUC_or_SIS keeps its previous value.
        /// </summary>
        private void UpdateSucSisFlag()
        {
            if (select_SIS.Checked)
                select_SUC_or_SIS = ZW_SUC_FUNC_NODEID_SERVER;

            else if (select_SUC.Checked)
                select_SUC_or_SIS = ZW_SUC_FUNC_BASIC_SUC;
        }

        /// <summary>
        /// Plain wrapper over _cmdSend; the send handlers below set it to true after every direct
        /// send, whatever the result.
        /// </summary>
        public bool CmdSend
        {
            get
            {
                return _cmdSend;
            }
            set
            {
                _cmdSend = value;
            }
        }
        /// <summary>
        /// Plain wrapper over _cmdSendMeter with no extra logic.
        /// </summary>
        public bool CmdSendMeter
        {
            get
            {
                return _cmdSendMeter;
            }
            set
            {
                _cmdSendMeter = value;
            }
        }

        /// <summary>
        /// Sends a command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSendCmd_Click(object sender, System.EventArgs e)
        {
            // Sends a user-built command to every selected node. The frame is class byte, command
            // byte, then optional parameters.
            Group();
            if (nodeList.Count > 0)
            {
                byte cmdNo = NODE_BROADCAST;
                // A command typed as "0x" followed by hex digits is parsed directly; otherwise the
                // selected name is looked up in custclscmd, and a name not found there gives 0
                // because the Hashtable returns null and Convert.ToByte turns null into 0.
                if (comboBoxCmd.Text.StartsWith("0x"))
                {
                    cmdNo = byte.Parse(comboBoxCmd.Text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture);
                }
                else
                    cmdNo = Convert.ToByte(custclscmd[comboBoxCmd.SelectedItem], CultureInfo.CurrentCulture);
                // Without a typed hex class, clsno keeps the value set when a class was last
                // picked in comboBoxCls.
                if (comboBoxCls.Text.StartsWith("0x"))
                {
                    clsno = byte.Parse(comboBoxCls.Text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture);
                }

                // Parameters are comma-separated decimal bytes; for example clsno 0x25, command
                // 0x01 and text "1,2" give {0x25, 0x01, 0x01, 0x02}.
                if (textBoxVal.Text != "")
                {
                    // An empty piece such as in "1,,2" or a value over 255 makes Convert.ToByte
                    // throw, and nothing here catches it.
                    string[] cmdPar = textBoxVal.Text.Split(new char[] { ',' });

                    byte[] cmdParamtmp = new byte[cmdPar.Length + 2];
                    byte cmdoffs = 0;
                    cmdParamtmp[cmdoffs++] = this.clsno;
                    cmdParamtmp[cmdoffs++] = cmdNo;
                    foreach (string one in cmdPar)
                        cmdParamtmp[cmdoffs++] = Convert.ToByte(one, CultureInfo.CurrentCulture);
                    command = ZW_class.FillCmd(cmdParamtmp);
                }
                else
                {
                    // With no parameters, command number 0x01 is refused.
                    if (cmdNo == 0x01)
                    {
                        ThreadSafe_labelStatusFieldText = "You can not send an invalid frame";
                        return;
                    }
                    command = ZW_class.FillCmd(new byte[] { clsno, cmdNo });
                }
                EnableButtons(false, false);
                this.failednode = 0x00;
                {
                    {
                        {
                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                Node node = applicationLayer.GetNode((byte)nodeList[i]);
                                // Listening nodes get the frame now; the rest get it queued as
                                // CmdTypeReportCapabilities through AddCommand for when they wake.
                                if (node.IsNodeListening())
                                {
                                    TXStatus retst = applicationLayer.ZWaveSendData((byte)nodeList[i], command, TXOption.AUTO_ROUTE | TXOption.ACK);

                                    CmdSend = true;
                                    if (retst == TXStatus.Success)
                                    {
                                        labelCmdClassRxed.Text = "";
                                        labelSerialRxed.Text = "";
                                        ThreadSafe_labelStatusFieldText = nodeList[i].ToString() + " - Command Sent";
                                    }
                                    else
                                    {
                                        switch (retst)
                                        {
                                            case TXStatus.Success:
                                            case TXStatus.RouteError:
                                                break;
                                            default:
                                                this.failednode = (byte)nodeList[i];
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    CommandClass cmdCls = new CommandClass(DataFrame.CommandType.CmdTypeReportCapabilities, command);
                                    this.AddCommand((byte)nodeList[i], cmdCls);
                                    ThreadSafe_labelStatusFieldText = "Sending Command when node awakes";
                                }
                            }
                            // As in buttonGetReport, a route error is not counted, and the last
                            // other failing node id is the one reported.
                            if (this.failednode != 0x00)
                                ThreadSafe_labelStatusFieldText = "Send failed at node " + this.failednode.ToString("0", CultureInfo.CurrentCulture);
                            EnableButtons(true, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the command class definitions and fills comboBoxCls with class names. custclscmd
        /// maps each displayed name to its class or command number.
        /// </summary>
        private void SetupCommandos()
        {
            ArrayList classes;
            ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass firstClass;
            try
            {
                CmdsCls = new ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass();
                // A result equal to NODE_BROADCAST is the init failure signal; a message with both
                // XML file paths is shown and no classes are loaded.
                if (CmdsCls.CmdClassInit() == NODE_BROADCAST)
                {
                    System.Windows.Forms.MessageBox.Show(resourceFormManager.GetString("NoXML") + ":" +
                        new Uri(CmdsCls.XMLcmdClassFile).LocalPath +
                        " or:" + new Uri(CmdsCls.XMLsysCmdFile).LocalPath);
                    return;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(resourceFormManager.GetString("NoXML2") +
                    new Uri(CmdsCls.XMLcmdClassFile).LocalPath +
                    new Uri(CmdsCls.XMLsysCmdFile).LocalPath);
                // The exception is rethrown after the message, so the caller sees the failure.
                throw;
            }
            if (custclscmd == null)
                custclscmd = new Hashtable();
            classes = CmdsCls.GetClssKeys();
            // classes[0] throws when the key list is empty, and firstClass is never used afterwards.
            firstClass = CmdsCls._GetClass((byte)classes[0]);
            for (int i = 0; i < classes.Count; i++)
            {

                // The ComboBox only holds the class name as text and is never shown.
                ComboBox cb = new ComboBox();
                byte cmdNo = (byte)classes[i];
                ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass tmp = CmdsCls._GetClass(cmdNo);

                cb.Text = tmp.cmdClassName;
                // Only classes above 0x1F are offered, and a name already present is not added
                // again, so the first class with a given name wins.
                if (!custclscmd.ContainsKey(cb.Text) && (byte)classes[i] > 0x1F)
                {
                    custclscmd.Add(cb.Text, classes[i]);
                    comboBoxCls.Items.Add(cb.Text);
                }
            }
        }
        /// <summary>
        /// Fills comboBoxCmd with the commands of the picked class and sets clsno for
        /// buttonSendCmd.
        /// </summary>
        private void comboBoxCls_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Old commands, the typed command and the parameters are cleared only when the list
            // held items.
            if (comboBoxCmd.Items.Count > 0)
            {
                comboBoxCmd.Items.Clear();
                comboBoxCmd.Text = "";
                textBoxVal.Text = "";
            }
            // clsno comes from custclscmd by the selected class name.
            clsno = Convert.ToByte(custclscmd[comboBoxCls.SelectedItem], CultureInfo.CurrentCulture);
            ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass selectedClass = CmdsCls._GetClass(clsno);
            foreach (byte cmdNo in selectedClass.cmd.Keys)
            {
                ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveCmd tmp = (ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveCmd)selectedClass.cmd[cmdNo];
                comboBoxCmd.Items.Add(tmp.cmdName);
                // Command names share custclscmd with class names, and a name is mapped only the
                // first time it is seen, so two classes with the same command name both resolve to
                // the first number stored.
                if (!custclscmd.ContainsKey(tmp.cmdName))
                    custclscmd.Add(tmp.cmdName, cmdNo);
            }
        }
        /// <summary>
        /// Sends the text in textBoxSerialTxed to each selected node as a serial class frame, sent
        /// or queued the same way as buttonSendCmd.
        /// </summary>
        private void buttonSendMeterCmd_Click(object sender, System.EventArgs e)
        {
            Group();
            if (nodeList.Count > 0)
            {
                // These locals hide the clsno field, so this handler does not change the class
                // picked for buttonSendCmd.
                byte clsno = (byte)cmdClass.COMMAND_CLASS_SERIAL;
                byte cmdNo = (byte)cmdSerial.SERIAL_GET;


                if (textBoxSerialTxed.Text != "")
                {
                    char[] charL = new char[10];
                    charL = this.textBoxSerialTxed.Text.ToCharArray(0, this.textBoxSerialTxed.Text.Length);
                    // Length is text plus three: class, command and a closing 0x0A.
                    byte[] cmdParamtmp = new byte[this.textBoxSerialTxed.Text.Length + 3];

                    byte cmdoffs = 0x00;
                    int len = 0;
                    cmdParamtmp[cmdoffs++] = clsno;
                    cmdParamtmp[cmdoffs++] = cmdNo;
                    len = 0;
                    for (; len < this.textBoxSerialTxed.Text.Length; len++)
                        cmdParamtmp[cmdoffs++] = (byte)charL[len];
                    cmdParamtmp[cmdoffs++] = 0x0A;
                    this.command = ZW_class.FillCmd(cmdParamtmp);
                }
                else
                {
                    // cmdNo is always SERIAL_GET here, so empty text always hits this branch and
                    // nothing is sent.
                    if (cmdNo == (byte)cmdSerial.SERIAL_GET)
                    {
                        ThreadSafe_labelStatusFieldText = "You can not send an invalid frame";
                        return;
                    }
                    this.command = ZW_class.FillCmd(new byte[] { clsno, cmdNo });
                }
                EnableButtons(false, false);
                this.failednode = 0x00;
                // Same send or queue loop as buttonSendCmd; it clears labelSerialRxed only, not
                // labelCmdClassRxed.
                for (int i = 0; i < nodeList.Count; i++)
                {
                    Node node = applicationLayer.GetNode((byte)nodeList[i]);
                    if (node.IsNodeListening())
                    {
                        TXStatus retst = applicationLayer.ZWaveSendData((byte)nodeList[i], command, TXOption.AUTO_ROUTE | TXOption.ACK);

                        CmdSend = true;
                        if (retst == TXStatus.Success)
                        {
                            labelSerialRxed.Text = "";
                            ThreadSafe_labelStatusFieldText = nodeList[i].ToString() + " - Command Sent";
                        }
                        else
                        {
                            switch (retst)
                            {
                                case TXStatus.Success:
                                case TXStatus.RouteError:
                                    break;
                                default:
                                    this.failednode = (byte)nodeList[i];
                                    break;
                            }
                        }
                    }
                    else
                    {
                        CommandClass cmdCls = new CommandClass(DataFrame.CommandType.CmdTypeReportCapabilities, command);
                        this.AddCommand((byte)nodeList[i], cmdCls);
                        ThreadSafe_labelStatusFieldText = "Sending Command when node awakes";
                    }
                }
                if (this.failednode != 0x00)
                    ThreadSafe_labelStatusFieldText = "Send failed at node " + this.failednode.ToString("0", CultureInfo.CurrentCulture);
                EnableButtons(true, false);
            }
        }

        private void richTextBoxSerialRxed_KeyPress(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Set device in learn mode to receive replication.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReceive_Click(object sender, System.EventArgs e)
        {
            // Buttons stay disabled while learn mode runs; they are re-enabled here only when
            // learn mode could not start.
            this.EnableButtons(false, true);
            // Before learn mode, the node information is set so the controller presents itself as
            // a PC static controller that supports controller replication.
            applicationLayer.ZWaveSetNodeInformation(1, (byte)GenericType.GENERIC_TYPE_STATIC_CONTROLLER, (byte)StaticController.SPECIFIC_TYPE_PC_CONTROLLER, new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION });
            this.ThreadSafe_labelStatusFieldText = "Replication receive started";
            bool valid = applicationLayer.ZWaveSetLearnMode(true);
            if (!valid)
            {
                this.ThreadSafe_labelStatusFieldText = "Replication Receive Failed";
                this.EnableButtons(true, false);
            }
        }

        /// <summary>
        /// Starts adding another controller to the network, which sends this controller's
        /// replication data to it.
        /// </summary>
        private void buttonSend_Click(object sender, System.EventArgs e)
        {
            this.EnableButtons(false, true);
            this.ThreadSafe_labelStatusFieldText = "Replication send started";
            // Any status other than INCL_STATUS_LEARN_READY counts as failure, and the buttons are
            // re-enabled at once.
            NodeStatus status = applicationLayer.ZWaveAddNodeToNetwork(Mode.AddNodeController);
            if (status != NodeStatus.INCL_STATUS_LEARN_READY)
            {
                this.ThreadSafe_labelStatusFieldText = "Replication Send Failed";
                this.EnableButtons(true, false);
            }
        }
        /// <summary>
        /// Starts the create-new-primary process; as with buttonSend, only INCL_STATUS_LEARN_READY
        /// keeps buttons disabled.
        /// </summary>
        private void buttonNewPrimary_Click(object sender, System.EventArgs e)
        {
            this.EnableButtons(false, true);
            this.ThreadSafe_labelStatusFieldText = "Making a new primary";
            NodeStatus status = applicationLayer.ZWaveCreateNewPrimaryCtrl(CreateNewPrimaryControllerMode.Start);
            if (status != NodeStatus.INCL_STATUS_LEARN_READY)
            {
                this.ThreadSafe_labelStatusFieldText = "New Primary Failed";
                this.EnableButtons(true, false);
            }
        }
        /// <summary>
        /// Starts a controller shift, handing the primary role to another controller.
        /// </summary>
        private void buttonControllerShift_Click(object sender, System.EventArgs e)
        {
            this.EnableButtons(false, true);
            // Node information is set the same way as in buttonReceive before the change starts.
            applicationLayer.ZWaveSetNodeInformation(1, (byte)GenericType.GENERIC_TYPE_STATIC_CONTROLLER, (byte)StaticController.SPECIFIC_TYPE_PC_CONTROLLER, new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION });

            this.ThreadSafe_labelStatusFieldText = "Making a controller shift";
            NodeStatus status = applicationLayer.ZWaveControllerChange(ControllerChangeMode.Start);
            if (status != NodeStatus.INCL_STATUS_LEARN_READY)
            {
                this.ThreadSafe_labelStatusFieldText = "Controller Shift Failed";
                this.EnableButtons(true, false);
            }
        }

        /// <summary>
        /// Lists the nodes held in one association group of a node. The label is filled with the
        /// group number before the zero check, so group 0 updates the label but leaves the list as
        /// it was.
        /// </summary>
        private void AssociationViewShowNodes(byte bNodeID, byte groupID)
        {
            this.labelAssociationInGroup.Text = string.Format(CultureInfo.CurrentCulture, resourceFormManager.GetString("Group"), groupID);
            if (groupID == 0x00)
                return;

            this.listBoxAssociationInGroup.Items.Clear();
            byte[] array = this.associationTable.GetNodes(bNodeID, groupID);

            if (array != null)
            {
                // The array length is shown as the group's capacity, since empty slots are kept in
                // it as zeros.
                this.labelAssociationInGroup.Text += "(Max: " + array.Length.ToString(CultureInfo.CurrentCulture) + ")";
                foreach (byte node in array)
                {
                    // Zero entries are empty slots and are skipped; ids are padded to three
                    // digits, so 5 shows as "005".
                    if (node != 0x00)
                        this.listBoxAssociationInGroup.Items.Add(node.ToString("000", CultureInfo.CurrentCulture));
                }
            }
        }

        /// <summary>
        /// Lists the association group numbers known for a node, padded to three digits. Node id 0
        /// is ignored and leaves the list unchanged.
        /// </summary>
        private void AssociationViewShowGroups(byte bNodeID)
        {
            if (bNodeID == 0x00)
                return;

            this.listBoxAssociationGroups.Items.Clear();
            // GetGroupings is called once for the null check and again for the loop.
            if (this.associationTable.GetGroupings(bNodeID) != null)
            {
                foreach (byte group in this.associationTable.GetGroupings(bNodeID))
                    this.listBoxAssociationGroups.Items.Add(group.ToString("000", CultureInfo.CurrentCulture));
            }
        }
	}
}
