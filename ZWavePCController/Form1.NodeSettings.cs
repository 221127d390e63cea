/*
 * Drives the node-settings part of the controller form: reading and changing associations,
 * assigning and deleting return routes, setting configuration parameters and wake-up intervals,
 * showing node information and switching buttons on and off. Most handlers read selections from
 * list boxes, look the node up through applicationLayer and store it in the shared node field. If
 * the node is listening, they send a frame at once with ACK and AUTO_ROUTE; otherwise they wrap
 * the payload in a CommandClass and hand it to AddCommand to be sent when the node wakes.
 * RemoveAssociation and CreateAssociation read node.Basic, so the caller must set node first.
 * EnableButtons and RequestNodeInfoEvent re-enter themselves on the form thread when called from
 * another thread.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Pridevex.ZCmdClass;
using Pridevex.ZWave.Communication;
using ITransportLayer = Pridevex.ZWave.Communication.ITransportLayer;

namespace ZWavePCController
{
	public partial class Form1 : Form
	{
		private void buttonGetAssociation_Click(object sender, EventArgs e)
		{
			// List box items are node ids formatted as "000" strings. Convert.ToByte on a null
			// SelectedItem gives 0, so "nothing selected" shows up as 0 and is caught below.
			byte selectedAssociationSource    = Convert.ToByte(listBoxAssocSup.SelectedItem, CultureInfo.CurrentCulture);
			byte selectedAssociationGroup     = Convert.ToByte(listBoxAssociationGroups.SelectedItem, CultureInfo.CurrentCulture);
			string completedMessage = "";
			byte[] data = null;

			// 0 is the no-selection value, because valid node ids start at 1.
			if (selectedAssociationSource == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Source Node";
				return;
			}

			// Stores the node in the shared field that other handlers and helpers also read.
			node = applicationLayer.GetNode(selectedAssociationSource);
			if (node.IsNodeListening()) {
				// Group 0 in the group list asks the node for its groupings. Any other number
				// reads the members of that one group.
				if (selectedAssociationGroup == 0) {
					// Get all Association Groups :
					data = ZW_class.ZW_AssociationGetGroupingsFrame();
					completedMessage = "Association Get Done";
				}
				else {
					// Get Specific Group :
					data = ZW_class.ZW_AssociationGetFrame(selectedAssociationGroup);
					completedMessage = "Association Get Initiated";
				}
				
				// Only the transmit status is checked here. The node's answer arrives later
				// through other handlers, which is why the group case only says "Initiated".
				TXStatus txStatus = applicationLayer.ZWaveSendData(selectedAssociationSource, data, TXOption.ACK | TXOption.AUTO_ROUTE);

				if (txStatus == TXStatus.OK)	{
					this.ThreadSafe_labelStatusFieldText = completedMessage;
				} 
				else {
					this.ThreadSafe_labelStatusFieldText = "Problem with Association Get.";
					EnableButtons(true, false);
				}
			}
			else {
				// A sleeping node gets the same frame, queued as a CONFIG command instead of sent.
				if (selectedAssociationGroup == 0) {
					// Get all Association Groups :
					data = ZW_class.ZW_AssociationGetGroupingsFrame();
				}
				else {
					// Get Specific Group :
					data = ZW_class.ZW_AssociationGetFrame(selectedAssociationGroup);
				}
				// Set saved values
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.CONFIG, data);
				// Keyed by the source node, so the frame waits until that node wakes up.
				AddCommand(selectedAssociationSource, sentFrame);
				this.ThreadSafe_labelStatusFieldText = "Sensor will get Association when it wakes up";
				EnableButtons(true, false);
			}
		}
		
		/// <summary>
		/// Uses the shared node field for the routing-slave test, so the caller must set node to
		/// the source node first. When route assignment is on and the node is a routing slave, its
		/// return routes are deleted before the group is cleared. If that delete fails, nothing is
		/// sent.
		/// </summary>
		public TXStatus RemoveAssociation(byte selectedAssociationSource, byte selectedAssociationGroup) {
			EnableButtons(false, true);
			TXStatus res;
			if (this.chkAssignRoutes.Checked && node.Basic == (byte)DeviceClass.BASIC_TYPE_ROUTING_SLAVE) {
				res = applicationLayer.ZWaveDeleteReturnRoute(selectedAssociationSource);
				if (res != TXStatus.OK) {
					this.ThreadSafe_labelStatusFieldText = "Problem removing routes on: " + selectedAssociationSource.ToString("000", CultureInfo.CurrentCulture);
					EnableButtons(true, false);
					return TXStatus.ERROR;
				}
			}
			// Builds a Remove frame for the whole group, then drops the group from the local
			// table.
			byte[] data = ZW_class.ZW_AssociationRemoveFrame(selectedAssociationGroup, 0);
			// The local table is updated before the send, so the group is gone from
			// associationTable whatever the send returns.
			associationTable.RemoveGroup(selectedAssociationSource, selectedAssociationGroup);
			res = applicationLayer.ZWaveSendData(selectedAssociationSource, data, TXOption.ACK | TXOption.AUTO_ROUTE);
			if (res == TXStatus.OK)	{
				// Clears the member list only after the node acknowledged the Remove.
				listBoxAssociationInGroup.Items.Clear();		
				this.ThreadSafe_labelStatusFieldText = "Association Remove Done";
				EnableButtons(true, false);
				return TXStatus.OK;
			}
			this.ThreadSafe_labelStatusFieldText = "Problem removing Association on Node.";
			return TXStatus.ERROR;
		}

		private void buttonRemoveAssociation_Click(object sender, EventArgs e)
		{
			byte selectedAssociationSource    = Convert.ToByte(listBoxAssocSup.SelectedItem, CultureInfo.CurrentCulture);
			// With zero or one group in the list, group 1 is used without looking at the
			// selection. With more groups, a missing selection converts to 0 and is rejected
			// below.
			byte selectedAssociationGroup = 1;
			if (listBoxAssociationGroups.Items.Count > 1)
			{
				selectedAssociationGroup = Convert.ToByte(listBoxAssociationGroups.SelectedItem, CultureInfo.CurrentCulture);
			}
			if (selectedAssociationSource == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Source Node";
				return;
			}

			if (selectedAssociationGroup == 0)
			{
				this.ThreadSafe_labelStatusFieldText = "Several groups in node. Please select group";
				return;
			}
			
			node = applicationLayer.GetNode(selectedAssociationSource);
			if (node.IsNodeListening()) {
				RemoveAssociation(selectedAssociationSource, selectedAssociationGroup);
			}
			else {
				// Set saved values
				byte[] data = new byte[2];
				data[0] = selectedAssociationSource;
				data[1] = selectedAssociationGroup;
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.NODE_ASSOCIATION_REMOVE, data);
				// node.Id equals selectedAssociationSource here, because node was just looked up
				// by it.
				AddCommand(node.Id, sentFrame);
				this.ThreadSafe_labelStatusFieldText = "Remove Association when wakes up";				
			}
			EnableButtons(true, false);
		}
		

		/// <summary>
		/// Returns the ids of every selected row, in selection order, read from each row's Tag.
		/// AddSensor sets Tag to the node id. Returns null after setting a status message when
		/// nothing is selected.
		/// </summary>
		private byte[] SelectedNodes() 
		{
			if (this.listViewNodes.SelectedItems.Count < 1) {
				this.ThreadSafe_labelStatusFieldText = "Please specify the destination";
				return null;
			}
			byte[] nodes = new byte[ listViewNodes.SelectedItems.Count];
			for (int i = 0; i < nodes.Length; i++) {
				nodes[i] = Convert.ToByte( this.listViewNodes.SelectedItems[i].Tag, CultureInfo.CurrentCulture);
			}
			return nodes;
		}

		

		/// <summary>
		/// The res argument is the starting status. The button handler passes OK. When the route
		/// step is skipped, res alone decides whether the Set frame is sent. With route assignment
		/// on and a routing-slave source, it deletes return routes, clears the group on the node
		/// and assigns a return route to each member, in that order. Only after all of that does it
		/// send Association Set. The local table and view change only if that Set is acknowledged.
		/// Every return path re-enables the buttons.
		/// </summary>
		public TXStatus CreateAssociation(TXStatus res, byte selectedAssociationSource, byte selectedAssociationGroup, byte[] associationGroupMembers) 
		{
			// Checked before any frame is sent, so a null member list changes nothing on the node.
			if (associationGroupMembers == null) {
				throw new ArgumentNullException("associationGroupMembers");
			}
			if (this.chkAssignRoutes.Checked) {
				if (node.Basic == (byte)DeviceClass.BASIC_TYPE_ROUTING_SLAVE) {
				// Delete routes before assigning routes :
					res = applicationLayer.ZWaveDeleteReturnRoute(selectedAssociationSource);
					if ( res == TXStatus.OK)	{
				        //Delete Old associations
						byte[] data = ZW_class.ZW_AssociationRemoveFrame(selectedAssociationGroup, 0);
						// res now holds the Remove result, but the assign loop overwrites it. With
						// one or more members, the last assign decides. With an empty member
						// array, this Remove result decides whether the Set is sent.
						res = applicationLayer.ZWaveSendData(selectedAssociationSource, data, TXOption.ACK | TXOption.AUTO_ROUTE);
						// The association removal frame is sent straight to the node here, so a
						// command already waiting for this node is dropped from its queue and the
						// pending count is lowered to match.
						if (this._framesToSend.Contains(selectedAssociationSource) && ((Queue)this._framesToSend[selectedAssociationSource]).Count > 0)
						{
							Queue framesToSend_Q = (Queue)this._framesToSend[selectedAssociationSource];
							framesToSend_Q.Dequeue();
							// cmdInQueue is the total shown by ShowNoOfQueues and has to drop by
							// one for every entry taken out of any queue.
							this.cmdInQueue--;	
							ShowNoOfQueues();						
						}
					}
					else {
						this.ThreadSafe_labelStatusFieldText = "Unable delete routes on: " + selectedAssociationSource.ToString("000", CultureInfo.CurrentCulture);
						EnableButtons(true, false);
						return TXStatus.ERROR;
					}

					// Assign return route from source node to association nodes:
					foreach (byte i in associationGroupMembers) {
						res = applicationLayer.ZWaveAssignReturnRoute(selectedAssociationSource, i);
						if ( res != TXStatus.OK)	{
							this.ThreadSafe_labelStatusFieldText = "Assign route to node : " + i + " From " + selectedAssociationSource.ToString("000", CultureInfo.CurrentCulture);
							EnableButtons(true, false);
							return TXStatus.ERROR;
						}
					}
				}
			}
			if (res == TXStatus.OK)	{
				// Create Association :
				byte[] data = ZW_class.ZW_AssociationSetFrame(selectedAssociationGroup, associationGroupMembers);
				res = applicationLayer.ZWaveSendData(selectedAssociationSource, data, TXOption.ACK | TXOption.AUTO_ROUTE);
				if (res == TXStatus.OK)	{
					// Store in associationTable
					associationTable.AddGroup(selectedAssociationSource, selectedAssociationGroup, associationGroupMembers);
					AssociationViewShowNodes(selectedAssociationSource, selectedAssociationGroup);
					this.ThreadSafe_labelStatusFieldText = "Assigned Association to: " + selectedAssociationSource.ToString("000", CultureInfo.CurrentCulture);
					EnableButtons(true, false);
					return TXStatus.OK;
				}
			}
			// Reached when res was not OK, or when the Set frame fails to send.
			this.ThreadSafe_labelStatusFieldText = "Unable to create Association on: " + selectedAssociationSource.ToString("000", CultureInfo.CurrentCulture);
			EnableButtons(true, false);
			return TXStatus.ERROR;
		}

		private void buttonAddAssociation_Click(object sender, EventArgs e)
		{
			byte selectedAssociationSource    = Convert.ToByte(listBoxAssocSup.SelectedItem, CultureInfo.CurrentCulture);
			// SelectedNodes writes its own status text when it returns null; the check below
			// replaces that text.
			byte[] associationGroupMembers    = SelectedNodes();
			byte selectedAssociationGroup = 1;
			
			if (listBoxAssociationGroups.Items.Count > 1)
			{
				selectedAssociationGroup = Convert.ToByte(listBoxAssociationGroups.SelectedItem, CultureInfo.CurrentCulture);
			}
			if (selectedAssociationSource == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Source Node";
				return;
			}
			if (associationGroupMembers == null) {
				this.ThreadSafe_labelStatusFieldText = "Please select Destination Nodes";
				return;
			}

			if (selectedAssociationGroup == 0)
			{
				this.ThreadSafe_labelStatusFieldText = "Please select destination group";
				return;
			}
			// Buttons stay disabled until a result is known. Both branches below re-enable them:
			// CreateAssociation on each of its return paths, the queue branch directly.
			EnableButtons(false, true);
			node = applicationLayer.GetNode(selectedAssociationSource);
			
			
		    // Starts at OK so CreateAssociation goes on to the Set frame when no route work is
		    // done.
		    TXStatus res = TXStatus.OK;

			if (node.IsNodeListening()) {
				// The returned status is not used; CreateAssociation writes the status text
				// itself.
				CreateAssociation(res, selectedAssociationSource, selectedAssociationGroup, associationGroupMembers);
			}
			else {
				// Set saved values
				byte[] data = new byte[3 + associationGroupMembers.Length];
				// Queued layout: status, source, group, then every selected destination.
				data[0] = (byte)res;
				// Example: source 5, group 1, members {7, 9} gives {(byte)TXStatus.OK, 5, 1, 7,
				// 9}, length 3 + 2 = 5.
				data[1] = selectedAssociationSource;
				data[2] = selectedAssociationGroup;
				associationGroupMembers.CopyTo(data, 3);
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.NODE_ASSOCIATION_SET, data);
				AddCommand(selectedAssociationSource, sentFrame);
				this.ThreadSafe_labelStatusFieldText = "Sensor will Create Association when it wakes up";
				EnableButtons(true, false);
			}
		}

		private void buttonAssignRoute_Click(object sender, EventArgs e)
		{
			byte source = Convert.ToByte(this.listBoxSrc.SelectedItem, CultureInfo.CurrentCulture);
			byte dest = Convert.ToByte(this.listBoxDst.SelectedItem, CultureInfo.CurrentCulture);
			if (source == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Source Node";
				return;
			}
			if (dest == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Destination Node";
				return;
			}
			EnableButtons(false, true);

			Node n = applicationLayer.GetNode(source); // get ZMote security etc
			// A Capability of 0 means protocol info has not been read for this node. It is fetched
			// and copied in so the listening test below works on real data.
			if ((n.Capability == 0))
			{
				Node protocolNode = applicationLayer.ZWaveGetNodeProtocolInfo(n.Id);
				n.Capability = protocolNode.Capability;
				n.Security = protocolNode.Security;
				n.Reserved = protocolNode.Reserved;
			}
			if (n.IsNodeListening())
			{
				// Assigns a return route from the source towards dest on a node that is awake.
				TXStatus res = applicationLayer.ZWaveAssignReturnRoute(source, dest);
				if (res == TXStatus.OK)
				{
					this.ThreadSafe_labelStatusFieldText = "Assigning Route Completed";
				}
				else
				{
					this.ThreadSafe_labelStatusFieldText = "Problem with Assigning route ";
				}
				EnableButtons(true, false);
			}
			else
			{	// Set saved values
				// Only the destination is stored; the source is the key AddCommand is given.
				byte[] data = new byte[1];
				data[0] = dest;
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.ASSIGN_RETURN_ROUTE, data);
				AddCommand(source, sentFrame);
				this.ThreadSafe_labelStatusFieldText = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Assign Route when Node Id {0} awakes", source);
				EnableButtons(true, false);				
			}
		}

		private void buttonDeleteRoute_Click(object sender, EventArgs e)
		{
			byte source = Convert.ToByte(this.listBoxSrc.SelectedItem, CultureInfo.CurrentCulture);
			byte dest = Convert.ToByte(this.listBoxDst.SelectedItem, CultureInfo.CurrentCulture);
			if (source == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please select a Source Node";
				return;
			}
			// Unlike route assignment, there is no Capability refresh here; the listening test
			// uses whatever the node record already holds.
			node = applicationLayer.GetNode(source);

			if (node.IsNodeListening())
			{
				// The delete call takes only the source node, so dest matters only in the queued
				// branch.
				TXStatus res = applicationLayer.ZWaveDeleteReturnRoute(source);
				if (res == TXStatus.OK) {
					this.ThreadSafe_labelStatusFieldText = "Delete Route Completed";
				}
				else {
					this.ThreadSafe_labelStatusFieldText = "Problem with Deleting route";
				}
			}
			else {
				// Buttons are toggled only in the queued branch; the listening branch leaves them
				// as they were.
				EnableButtons(false, true);
				// Set saved values
				byte[] data = new byte[1];
				data[0] = dest;
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.DELETE_RETURN_ROUTE, data);
				AddCommand(source, sentFrame);
				this.ThreadSafe_labelStatusFieldText = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Delete Route when Node Id {0} awakes", source);
				EnableButtons(true, false);				
			}
		}

		private void buttonRequestUpdate_Click(object sender, EventArgs e) 
		{
			EnableButtons(false, true);
			TXStatus status = applicationLayer.ZWaveRequestNetworkUpdate();
			// Status turns the transmit result into status text.
			Status(status);
			EnableButtons(true, false);
		}

		// Result of RequestNodeInfo :
		private void RequestNodeInfoEvent(object sender, RequestNodeInfoEventArgs e)
		{
			// Events can be raised on another thread. Invoke re-runs this handler on the form
			// thread and blocks the caller until it finishes, so controls are only touched on that
			// thread.
			if (this.formThread.Equals(Thread.CurrentThread) == false)
			{
				this.Invoke(new EventHandler<RequestNodeInfoEventArgs>(RequestNodeInfoEvent), new object[] { this, e });
				return;
			}

			ResetNodeInfoView();

			if (e.Node != null) 
			{
				ThreadSafe_labelStatusFieldText = "Node Request Succeeded";

				// Rows 0 to 2 hold basic, generic and specific class. Supported command classes
				// start at row 3.
				this.listViewNodeInfo.Items[0].SubItems[1].Text = dev.WriteBasicDeviceClass(e.Node.Basic);
				this.listViewNodeInfo.Items[1].SubItems[1].Text = dev.WriteGenericDeviceClass((GenericType)e.Node.Generic);
				this.listViewNodeInfo.Items[2].SubItems[1].Text = dev.WriteSpecificDeviceClass(e.Node.Generic, e.Node.Specific);
				
				// Each class row has a budget of 53 characters, and each name costs its length
				// plus 2 for the ", " after it.
				byte lines = 3;
				Int16 width = 53;
				string tmpStr = "";

				foreach(byte i in e.Node.SupportedCmdClasses) 
				{
					if (i != 0) 
					{
                        // Stored before the display attempt, so a class that does not fit is still
                        // recorded. After the break, later classes are neither shown nor stored.
                        SupportedClasses.Store(e.Node.Id, i);
						
						try 
						{
                            tmpStr = dev.WriteCommandClass(i);
							// Example: a 20-character name takes width from 53 to 31. A following
							// 30-character name would take it to -1, so it starts row 4 with width
							// 53 - 32 = 21.
							width   -= (Int16)(tmpStr.Length + 2);
							
							if (width < 0) 
							{ 
								width = (Int16)(53 - (tmpStr.Length + 2));
								lines++;
							}

							// Lines past the last existing row throw here; the catch shows a
							// message and stops listing classes, and the answer is handled on.
							this.listViewNodeInfo.Items[lines].SubItems[1].Text += tmpStr + ", ";
						}
						catch 
						{
							MessageBox.Show("Make room for more commands");
							break;
						}
					}
				}
				// Nodes supporting association become selectable sources. They are added once, in
				// the same "000" form the handlers parse.
				if (SupportedClasses.IsSupported(e.Node.Id, (byte)cmdClass.COMMAND_CLASS_ASSOCIATION))
				{
					if (listBoxAssocSup.Items.Contains(e.Node.Id.ToString("000", CultureInfo.CurrentCulture)) == false)
					{
						listBoxAssocSup.Items.Add(e.Node.Id.ToString("000", CultureInfo.CurrentCulture));
					}
				}
				// Receiving node info means the queued request for this node has been answered, so
				// the head of its queue is dropped and the total lowered. The display is refreshed
				// even when the queue was already empty.
				if (_framesToSend.Contains(e.Node.Id))
				{
					Queue framesToSend_Q = (Queue)this._framesToSend[e.Node.Id];
					// Remove queued up get on sensor :
					if (framesToSend_Q.Count != 0)
					{
						framesToSend_Q.Dequeue();
						this.cmdInQueue--;
					}
					ShowNoOfQueues();
				}
			}
			else 
			{
				ThreadSafe_labelStatusFieldText = "Node Request Failed";
			}
			// Runs for both success and failure, so the buttons come back after every answer.
			EnableButtons(true, false);
		}

		/// <summary>
		/// Returns the id in the first selected row's Tag, or 0 with a status message when nothing
		/// is selected. Callers treat 0 as no node.
		/// </summary>
		byte SelectNode() 
		{
			if (listViewNodes.SelectedItems.Count < 1) {
				ThreadSafe_labelStatusFieldText = "Please specify the destination";
				return 0;
			}
			return Convert.ToByte(listViewNodes.SelectedItems[0].Tag, CultureInfo.CurrentCulture);
		}

		private void buttonConfigSet_Click(object sender, EventArgs e)
		{
			UInt32  param;
			UInt32  value;

			try
			{
				// Empty, non-numeric or negative text makes Convert throw and lands in the catch.
				// A parsed number above 232 is rejected by the test.
				param = Convert.ToUInt32(textBoxConfigParam.Text, CultureInfo.CurrentCulture);
				if (param > 232 || textBoxConfigParam.Text == "")
				{
					ThreadSafe_labelStatusFieldText = "Please setup a valid Parameter";
					return;
				}
			}
			catch
			{
				ThreadSafe_labelStatusFieldText = "Please setup a valid Parameter ";
				return;
			}

			try
			{
				value = Convert.ToUInt32(textBoxConfigValue.Text, CultureInfo.CurrentCulture);
				// Values from 0 up to 0x7fffffff (2147483647) pass. Larger numbers, and anything
				// outside the UInt32 range, are rejected.
				if (value > 0x7fffffff)
				{
					ThreadSafe_labelStatusFieldText = "Please setup a valid Value";
					return;
				}
			}
			catch
			{
				ThreadSafe_labelStatusFieldText = "Please setup a valid Value";
				return;
			}
			
			// SelectNode writes its own message on no selection; the test below overwrites it.
			byte destNodeId = SelectNode();

			if (destNodeId == 0) {
				ThreadSafe_labelStatusFieldText = "Please select a Node";
				return;
			}
			EnableButtons(false, true);
			node = applicationLayer.GetNode(destNodeId);
			if (node.IsNodeListening())
			{
				// The Set frame is built from param and value at send time. In the sleeping case
				// the same frame is built and queued instead.
				TXStatus status = applicationLayer.ZWaveSendData(destNodeId, ZW_class.ZW_ConfigurationSetFrame(param, value), TXOption.ACK | TXOption.AUTO_ROUTE);
				if (status == TXStatus.OK)	
				{
					this.ThreadSafe_labelStatusFieldText = destNodeId.ToString(CultureInfo.CurrentCulture) + " - Config SET";
				}
				else
					Status(status);
			}
			else {
				// Set saved values
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.CONFIG, ZW_class.ZW_ConfigurationSetFrame(param, value));
				AddCommand(destNodeId, sentFrame);
				this.ThreadSafe_labelStatusFieldText = "Sensor will be set when it wakes up";
			}
			EnableButtons(true, false);
		}

		/// <summary>
		/// Takes the node id from the first selected row's Text, the "000" string that AddSensor
		/// puts in column 0, not from Tag. Listening nodes are refused. Sleeping nodes go to the
		/// overload, where force decides whether to send now or queue.
		/// </summary>
		private void sendWakeUpTime(UInt32 wakeUpTimeMinutes, bool force, bool sendMulti)
		{
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItems = this.listViewNodes.SelectedItems;
			byte selectedNodeId = 0;
			foreach (ListViewItem item in selectedItems)
			{
				selectedNodeId = Convert.ToByte(item.Text, CultureInfo.CurrentCulture);
				break;
			}
			if (selectedNodeId == 0)
			{
				this.ThreadSafe_labelStatusFieldText = "Please select a Node";
				return;
			}
			// Abort stays disabled here, unlike most handlers that disable buttons.
			EnableButtons(false, false);
			node = applicationLayer.GetNode(selectedNodeId);
			if (node.IsNodeListening())
			{
				this.ThreadSafe_labelStatusFieldText = "Can only be used with Binary Battery Sensor";
			}
			else
			{
				this.sendWakeUpTime(node.Id, wakeUpTimeMinutes, force, sendMulti);
			}
			EnableButtons(true, false);
		}

        /// <summary>
        /// Converts minutes to seconds and splits the seconds into three bytes, high first.
        /// Example: 5 minutes is 300 seconds, 0x00012C, giving bytes 0x00, 0x01, 0x2C. Each part is
        /// masked to 0-255, so Convert.ToByte cannot overflow. controllerNode is the controller id
        /// that VerifyNodeInfo reads from memory.
        /// </summary>
        private void sendWakeUpTime(byte nodeId, UInt32 wakeUpTimeMinutes, bool force, bool sendMulti)
        {
            wakeUpTimeMinutes *= 60;
			UInt32 wakeUpTimeHighByte = ((wakeUpTimeMinutes >> 16) & (byte.MaxValue));					
			UInt32 wakeUpTimeMidByte = ((wakeUpTimeMinutes >> 8) & (byte.MaxValue));
			UInt32 wakeUpTimeLowByte = (wakeUpTimeMinutes & byte.MaxValue);
			
			byte byteHh = System.Convert.ToByte(wakeUpTimeHighByte);
			byte byteMm = System.Convert.ToByte(wakeUpTimeMidByte);
			byte byteLl = System.Convert.ToByte(wakeUpTimeLowByte);
			byte[] data = ZW_class.ZW_WakeUpSetFrame(byteHh,byteMm,byteLl,controllerNode);
			// With sendMulti, the Set frame passes through sendOrAddToMultiCmd before it is sent
			// or queued.
			if (sendMulti)
			{
				data = this.sendOrAddToMultiCmd(nodeId, null, data);
			}
			TXStatus txStatus;			
			if (force == true)
			{
				txStatus = applicationLayer.ZWaveSendData(nodeId, data, TXOption.ACK | TXOption.AUTO_ROUTE);
				// CmdSend is set after the send whether or not it succeeded.
				CmdSend = true;
				if (txStatus == TXStatus.OK)
				{
					this.ThreadSafe_labelStatusFieldText = nodeId.ToString() + " - Command Sent";
					// Also get it
					data = ZW_class.ZW_WakeUpGetFrame();
					if (sendMulti)
					{
						data = this.sendOrAddToMultiCmd(nodeId, null, data);
						// The Get result is fed back in with the No More frame, so both go out in
						// a single send.
						data = this.sendOrAddToMultiCmd(nodeId, data, ZW_class.ZW_WakeUpNoMoreFrame());
						txStatus = applicationLayer.ZWaveSendData(nodeId, data, TXOption.ACK | TXOption.AUTO_ROUTE);
					}
					else
					{
						// Without sendMulti, Get and No More are separate sends. No More goes only
						// if the Get was acknowledged.
						txStatus = applicationLayer.ZWaveSendData(nodeId, data, TXOption.ACK | TXOption.AUTO_ROUTE);
						if (txStatus == TXStatus.OK)
						{
							data = ZW_class.ZW_WakeUpNoMoreFrame();
							txStatus = applicationLayer.ZWaveSendData(nodeId, data, TXOption.ACK | TXOption.AUTO_ROUTE);
						}
					}
					CmdSend = true;
					if ( txStatus == TXStatus.OK)
					{
						this.ThreadSafe_labelStatusFieldText = nodeId.ToString() + " - Command Sent";
					} 
					else
					{
						// FAIL_NO_ACK does not mark the node as failed. Other error statuses
						// record it in failednode and return without new status text.
						if (txStatus != TXStatus.OK && txStatus != TXStatus.FAIL_NO_ACK)
						{
							failednode = nodeId;
							return;
						}
					}
				}
				else
				{
					if (txStatus != TXStatus.OK && txStatus != TXStatus.FAIL_NO_ACK)
					{
						failednode = nodeId;
						return;
					}
				}  
			}
			else		
			{
				// Set saved values
				CommandClass sentFrame = new CommandClass(DataFrame.CommandType.CONFIG, data);
				AddCommand( nodeId, sentFrame);
				this.ThreadSafe_labelStatusFieldText = "Time will be set when Sensor wakes up";
			}
		}

		private void buttonWakeUpSet_Click(object sender, EventArgs e)
		{
			// A non-empty error string means the textbox validation already rejected the input.
			if (this.errorProvider1.GetError(this.textBoxWakeupTime)!=""){
				this.ThreadSafe_labelStatusFieldText ="Incorrect Input";
				return;
			}
			if (this.textBoxWakeupTime.TextLength == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please edit time for Battery Sensor";
				return;
			}
			UInt32 wakeUpTimeMinutes = Convert.ToUInt32(this.textBoxWakeupTime.Text, CultureInfo.CurrentCulture);
			if (wakeUpTimeMinutes < 1)
			{
				this.ThreadSafe_labelStatusFieldText = "Wake Up Time must be at least 1 minute.";
				return;
			}
			// 279620 minutes is 16777200 seconds, 0xFFFFF0, which still fits the three bytes the
			// overload sends; larger values would lose their top bits.
			if (wakeUpTimeMinutes > 279620)
			{
				this.ThreadSafe_labelStatusFieldText = "Wake Up Time must not exceed 279620 min.";
				return;
			}
			// The button path never uses the multi-command wrapping.
			sendWakeUpTime(wakeUpTimeMinutes, this.wakeupForceCheck.Checked, false);
		}
		
		// Adds battery operated sensors to list
		private void AddSensor() {
			// Rows are rebuilt from scratch, keeping only the generic types that
			// IsAcceptedSensorType accepts.
			nodes = applicationLayer.GetAllNodes();
			listViewNodes.Items.Clear();
			for (int i = 0; i < applicationLayer.NodeList.Length; i++) {
				if (dev.IsAcceptedSensorType((GenericType) applicationLayer.NodeList[i].Generic) == true) {
					Node n = applicationLayer.GetNode(applicationLayer.NodeList[i].Id);
					itemString = new string[3];
					itemString[0] = n.Id.ToString("000", CultureInfo.CurrentCulture);
					itemString[1] = dev.WriteGenericDeviceClass((GenericType) n.Generic);
					if (n.IsNodeListening()) {
						// Listening nodes are still listed but marked, and sendWakeUpTime refuses
						// them.
						itemString[1] += " Listening";
					}
					ListViewItem item1 = new ListViewItem(itemString);
					// The id is stored as a byte in Tag, which SelectedNodes and SelectNode
					// convert back.
					item1.Tag = n.Id;
					listViewNodes.Items.Add(item1);
				}
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl1.SelectedTab == null) {
				return;
			}
			// Any tab change stops the meter timer.
			stopMeterTimer();
			if ((tabControl1.SelectedTab.Text.IndexOf("Associations") != -1))
			{
				// With no association groups loaded yet, adding is blocked on the Associations
				// tab.
				if (listBoxAssociationGroups.Items.Count.Equals(0))
				{
					buttonAddAssociation.Enabled = false;
				}
			}
			
			// The Wake Up tab rebuilds the sensor list each time it is shown. Every other tab sets
			// changedTab instead.
			if (tabControl1.SelectedTab.Text == "Wake Up") {
				AddSensor();
			} else {
				changedTab = true;
			}
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			// The tray icon is hidden before the application exits.
			notifyIcon.Visible = false;
			Application.Exit();
		}

		private void EnableButtons(bool bEnabled, bool bAbortEnabled) 
		{
			// Same form-thread marshalling as RequestNodeInfoEvent, since long operations
			// re-enable buttons from other threads.
			if (this.formThread.Equals(Thread.CurrentThread) == false)
			{
				this.Invoke(new TwoBooleansDelegate(EnableButtons), new object[]{bEnabled, bAbortEnabled});
				return;
			}

			this.buttonAbort.Enabled			= bAbortEnabled;
			// On a slave controller the inclusion, exclusion and failed-node buttons stay off
			// whatever bEnabled is.
			this.buttonExcludeNode.Enabled		= (this.slaveController ? false : bEnabled);
			this.buttonExcludeNode2.Enabled		= (this.slaveController ? false : bEnabled);
			this.buttonAddNode.Enabled			= (this.slaveController ? false : bEnabled);
			this.buttonAddNode2.Enabled			= (this.slaveController ? false : bEnabled);
			this.buttonRemFail.Enabled			= (this.slaveController ? false : bEnabled);
			this.buttonReplaceFailedNode.Enabled= (this.slaveController ? false : bEnabled);
			this.buttonRequestUpdate.Enabled	= false;	// Will be changed if another controller is the SUC.
			if (bEnabled == true) {
				// A real primary with more than one node cannot receive a controller replication.
				if (applicationLayer.GetNodeCount > 1 && applicationLayer.ControllerIsRealPrimary) {
					this.buttonReceive.Enabled	= false;
				}
				else {
					this.buttonReceive.Enabled	= bEnabled;
				}
			}
			else {
				this.buttonReceive.Enabled	= bEnabled;
			}
			this.buttonReceive2.Enabled			= this.buttonReceive.Enabled;
			this.buttonNewPrimary.Enabled		= false;	// Will be changed if we are the SUC.
			this.buttonControllerShift.Enabled	= false;	// Will be changed if we are the SIS.
			this.buttonEnableOptionalAssignment.Enabled = bEnabled;
			this.select_SUC.Enabled				= bEnabled;
			this.select_SIS.Enabled				= bEnabled;
			this.select_None.Enabled			= bEnabled;
			// Once a library is known and the network has more than one node, the SUC/SIS role
			// choice is locked.
			if (lib != Library.None && (applicationLayer.GetNodeCount > 1)) {
				this.buttonEnableOptionalAssignment.Enabled = false;
				this.select_SIS.Enabled				= false;
				this.select_SUC.Enabled				= false;
				this.select_None.Enabled			= false;
			}

			// Role-specific buttons are decided only once the controller's own node info is
			// loaded.
			if (ctrlNodeInfo != null) {
				if (applicationLayer.ControllerIsSuc) {
					// We are SIS too.
					if (applicationLayer.ControllerIsSis) {
						this.buttonControllerShift.Enabled	= false;
						if (applicationLayer.GetNodeCount >= 1) {
							this.buttonReceive.Enabled	= false;
						}
						else {
							// This expression is just bEnabled, so the buttons follow the caller's
							// request when the SIS is alone.
							this.buttonReceive.Enabled	= (bEnabled == true ? bEnabled : false);
						}
					}
						// We can set this bit on it.
					else if (applicationLayer.ControllerIsRealPrimary) {
						this.buttonControllerShift.Enabled	= false;
						this.buttonReceive.Enabled	= false;
					}
					else {
						// A SUC that is neither SIS nor real primary may hand out the primary
						// role.
						this.buttonNewPrimary.Enabled		= bEnabled;
					}
					this.buttonReceive2.Enabled			= this.buttonReceive.Enabled;
					this.select_None.Enabled			= false;
				}
				else {
					// A non-zero SUC means some controller holds that role. A non-primary
					// controller may then ask it for an update.
					if (SUC != 0) {
						if (!applicationLayer.ControllerIsRealPrimary) {
							this.buttonRequestUpdate.Enabled	= bEnabled;
						}
					}
					if (applicationLayer.ControllerIsRealPrimary) {
						this.buttonControllerShift.Enabled = bEnabled;
					}
				}
			}
			// The remaining buttons follow bEnabled with no role checks.
			this.buttonOn.Enabled				= bEnabled;
			this.buttonOn2.Enabled				= bEnabled;
			this.buttonIsFailed.Enabled			= bEnabled;
			this.buttonOff.Enabled				= bEnabled;
			this.buttonOff2.Enabled				= bEnabled;
			this.buttonGetReport.Enabled		= bEnabled;
			this.buttonExit.Enabled				= bEnabled;
			this.buttonAllOn.Enabled			= bEnabled;
			this.buttonAllOff.Enabled			= bEnabled;
			this.buttonResetController.Enabled	= bEnabled;
			this.buttonResetController2.Enabled = bEnabled;
			this.buttonConfigSet.Enabled		= bEnabled;
			this.buttonWakeUpSet.Enabled		= bEnabled;
			this.buttonAssignRoute.Enabled		= bEnabled;
			this.buttonDeleteRoute.Enabled		= bEnabled;
			this.buttonGetNodeInfo.Enabled		= bEnabled;
			this.buttonAddAssociation.Enabled	= bEnabled;
			this.buttonRemoveAssociation.Enabled= bEnabled;
			this.buttonGetAssociation.Enabled	= bEnabled;
		}

		/// <summary>
		/// Fills the homeId and controllerNode fields as a side effect; the wake-up frames later
		/// use controllerNode. Returns true only when the controller node is known, is a static
		/// controller and has specific type 0 or 1. Throws when the memory read does not return OK.
		/// </summary>
		public bool VerifyNodeInfo() 
		{
			bool iret = false;
			
			TXStatus status = applicationLayer.ZWaveMemoryGetId(out homeId, out controllerNode);

			if (status == TXStatus.OK) 
			{
				if (controllerNode != 0)
				{
					Node ctrlInfo = applicationLayer.GetNode(controllerNode);

					if (ctrlInfo != null) 
						if (ctrlInfo.Generic == (byte)GenericType.GENERIC_TYPE_STATIC_CONTROLLER && ctrlInfo.Specific <= 1) 
							iret = true;

				}
			}
			else 
				throw new Exception();
			
			return iret;
		}

		private void buttonAbort_Click(object sender, EventArgs e) {
			// No need to check for status here because if "Abort" button 
			// was clickable, the status will always be OK
			applicationLayer.ZWaveStopLearnMode();
			// LoadData is given the abort message to show after leaving learn mode.
			LoadData("Operation Aborted by user");
			EnableButtons(true, false);
		}

		private void UnknownCommandEvent(object sender, UnknownCommandEventArgs e)
		{
			// Only the first payload byte is shown.
			ThreadSafe_labelStatusFieldText = "Uknown Command received:" + e.GetPacket.GetPayload()[0];
		}
	}
}
