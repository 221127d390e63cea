/*
 * Drives Z-Wave nodes from the main form. It checks whether nodes have failed, sends commands to
 * one node or to the grouped nodes, shows power and energy readings, and runs firmware updates.
 * Every send goes through the mySendZWaveCommand overloads. These transmit at once to listening or
 * forced nodes, with optional retries, and queue the command for other nodes; each failure is
 * recorded in the shared failednode field. Meter readings pass through setWattMeter and
 * setWattHours to the gauge and to poller, which a System.Timers.Timer drives at the interval
 * chosen in the combo box. A firmware update loads the file into firmwareData, checks or skips
 * compatibility, sends an update request, and then sends chunks once a valid-combination report
 * has set enableFwUpdate.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Pridevex.ZWave;
using Pridevex.ZWave.Communication;
using Pridevex.ZCmdClass;
using ZWaveCmdClass.ZW_cmd_classes;

namespace ZWavePCController
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checks each selected node in turn, from 1 to 64 of them. A non-listening node can first
		/// get a one-byte ping, but only after the user confirms. The controller is then asked
		/// whether the node is failed, and the result is shown as "True" or "False" in the status
		/// field.
		/// </summary>
		private void buttonIsFailed_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedNodes = this.listViewNodes.SelectedItems;
	
			if(selectedNodes.Count > 64)
			{
				this.ThreadSafe_labelStatusFieldText = "Max 64 nodes in a Group";
			}
			else if (selectedNodes.Count < 1)
			{
				this.ThreadSafe_labelStatusFieldText = "Minimum 1 node in a Group";
			}
			else
			{
				foreach(ListViewItem item in selectedNodes) 
				{
					// first transmit to wake up failed node before checking if node has failed
					this.failednode= Convert.ToByte(item.Text, System.Globalization.CultureInfo.CurrentCulture);
					Pridevex.ZWave.Communication.Node checkedNode = applicationLayer.GetNode(this.failednode);

					// Listening nodes skip this warning and go straight to the failed-node query.
					if(!checkedNode.IsNodeListening()) { // if node is not Class A resend will fail anyway
						if(MessageBox.Show("Continuing will set the non-listening node to failed even if it is not failing.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK ) {
							// The payload is a single zero byte, and the send status is not
							// checked; the send only has to reach the node before the query.
							applicationLayer.ZWaveSendData(checkedNode.Id, new byte[1], Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_ACK 
								| Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_AUTO_ROUTE);
						}
					}
					// failednode is overwritten for each selected node, so after the loop it holds
					// the id of the last selected item.
					EnableButtons(false, true);
					bool failed = applicationLayer.ZWaveIsFailedNode(this.failednode);
					// Each node's result replaces the previous one, so with several selected nodes
					// only the last node's answer stays visible.
					this.ThreadSafe_labelStatusFieldText = failed.ToString();
					this.EnableButtons(true, false);
				}
			}
		}

		private void btnShowSerialAPICapabilities_Click(object sender, System.EventArgs e) {
			// The capabilities query comes first. The supported command list is then read as
			// comma-separated text, and each entry is shown on its own line.
			applicationLayer.ZWaveSerialApiGetCapabilities();
			String msg =  applicationLayer.ZWaveSupportedSerialCmds().Replace(",", System.Environment.NewLine);
			MessageBox.Show(msg, "Supported Commands");
		}

		private void textBoxWakeupTime_TextChanged(object sender, System.EventArgs e) {

			System.Text.RegularExpressions.Regex regularExpression1 = new System.Text.RegularExpressions.Regex("[1-9][0-9]*");
			System.Text.RegularExpressions.Regex regularExpression2 = new System.Text.RegularExpressions.Regex("[^0-9]");

			// The first pattern needs a digit from 1 to 9 somewhere in the text, and the second
			// rejects any non-digit. So "007" passes, while "0", "12a" and an empty box get the
			// error. An empty error string clears the marker.
			if ((regularExpression1.IsMatch(this.textBoxWakeupTime.Text) && !regularExpression2.IsMatch(this.textBoxWakeupTime.Text))) {
				errorProvider1.SetError(this.textBoxWakeupTime, "");
			} else {
				errorProvider1.SetError(this.textBoxWakeupTime, "Only use integers");
			}	
		}

		private void textBoxVal_TextChanged(object sender, System.EventArgs e) {

			System.Text.RegularExpressions.Regex regularExpression1 = new System.Text.RegularExpressions.Regex("[1-9][0-9]*");
			System.Text.RegularExpressions.Regex regularExpression2 = new System.Text.RegularExpressions.Regex("[^0-9]");

			// Same integer check as textBoxWakeupTime_TextChanged, applied to textBoxVal.
			if ((regularExpression1.IsMatch(this.textBoxVal.Text) && !regularExpression2.IsMatch(this.textBoxVal.Text))) {
				errorProvider1.SetError(this.textBoxVal, "");
			} else {
				errorProvider1.SetError(this.textBoxVal, "Only use integers");
			}
		}

		private void labelStatusField_Click(object sender, System.EventArgs e)
		{
	
		}

		private void comboBox4_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}


		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			this.richTextBoxSerialRxed.Clear();
		}

		//sends command and returns the transmit status
		private TXStatus mySendZWaveCommand(byte[] command, byte nodeId, bool retryOnNoAck, bool forceSending)
		{
			// Overwrites the shared node field with the target node. Listening nodes, and every
			// node when forceSending is set, are sent to at once. Other nodes get the command
			// queued through AddCommand under COMMAND_COMMON, and the method reports success even
			// though nothing has been sent yet.
			node = applicationLayer.GetNode(nodeId);

			// retryOnNoAck gives three attempts. The loop tests retries-- > 0 against 3, 2 and 1.
			// After the first NO_ACK retries is 2, so the code sleeps 200 ms and tries again.
			// After the third attempt retries is 0, so the node is recorded as failed and the
			// status is returned.
			int retries = retryOnNoAck ? 3 : 1;
			int sleepTime = 200;

			if(forceSending || this.node.IsNodeListening()) {
				while (retries-- > 0) {
					TXStatus status = applicationLayer.ZWaveSendData(nodeId, command, Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_ACK
						| Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_AUTO_ROUTE);
					// CmdSend is set after every attempt, whatever the outcome.
					CmdSend = true;

					if(status == TXStatus.TRANSMIT_COMPLETE_OK) {
						this.ThreadSafe_labelStatusFieldText = nodeId.ToString() + " - Command Sent";
					}
					else if(status == TXStatus.TRANSMIT_COMPLETE_NO_ACK || status == TXStatus.TRANSMIT_COMPLETE_FAIL) {
						if (retries > 0) {
							System.Threading.Thread.Sleep(sleepTime);
							continue;
						}
						failednode = nodeId;
					}
					else if (status != TXStatus.TRANSMIT_COMPLETE_VERIFIED)
					{
						failednode = nodeId;
					}
					return status;
				}
			} else {
				Form1.CommandClass cmd = new Form1.CommandClass(Pridevex.ZWave.Communication.DataFrame.CommandType.COMMAND_COMMON,command);
				AddCommand(nodeId, cmd);
				this.ThreadSafe_labelStatusFieldText = "Sending Command when node awakes";
			}
			// This line is reached only from the queued branch: retries is at least 1, so the loop
			// always returns from inside.
			return TXStatus.TRANSMIT_COMPLETE_OK;
		}

		private TXStatus mySendZWaveCommand(byte[] command, byte nodeId)
		{
			// Defaults to a single attempt with no forcing, so sleeping nodes get the command
			// queued.
			return mySendZWaveCommand(command, nodeId, false, false);
		}

		//sends the current command to all nodes
		private void mySendZWaveCommand(byte[] command, bool handleButtons, bool doGroup, bool retryOnNoAck, bool forceSending) {
			// Group() runs before nodeList is read. With an empty list nothing is sent and the
			// buttons are left as they are.
			if (doGroup) {
				Group();
			}

			if (nodeList.Count > 0)
			{
				// Disable buttons
				if (handleButtons) {
					EnableButtons(false, false);		
				}
				// 0 means no failure here. After the loop a nonzero value is the last node, in
				// list order, whose send failed; the per-node status messages are overwritten by
				// this summary.
				failednode = 0;
		
				for (int i = 0; i < nodeList.Count; i++) {
					Pridevex.ZWave.Communication.Node n = applicationLayer.GetNode((byte)nodeList[i]);
					this.mySendZWaveCommand(command, n.Id, retryOnNoAck, forceSending);
				}

				if(failednode != 0) {
					this.ThreadSafe_labelStatusFieldText = "Send failed at node " + failednode.ToString("0", System.Globalization.CultureInfo.CurrentCulture);
				}

				// enable buttons
				if (handleButtons) {
					EnableButtons(true, false);
				}
			}
		}

		private void mySendZWaveCommand(byte[] command, bool handleButtons, bool doGroup) {
			// No retries and no forcing, so non-listening nodes in the group get the command
			// queued.
			mySendZWaveCommand(command, handleButtons, doGroup, false, false);
		}

		/// <summary>
		/// Appends newCmd to a multi-command frame. If the combined length would pass
		/// MAX_PAYLOAD_SIZE, the current frame is sent first and a new frame is started with newCmd
		/// alone. Returns null when that flush is not acknowledged with OK, so callers must check
		/// for null before appending again. A null multiCmd always just starts a new frame.
		/// </summary>
		private byte[] sendOrAddToMultiCmd(byte node, byte[] multiCmd, byte[] newCmd) {
			// is the command too long?
			if (multiCmd != null && multiCmd.Length + newCmd.Length > Form1.MAX_PAYLOAD_SIZE) {
				TXStatus status = applicationLayer.ZWaveSendData(node, multiCmd, Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_ACK 
					| Pridevex.ZWave.Communication.TXOption.TRANSMIT_OPTION_AUTO_ROUTE);
				if (status != TXStatus.TRANSMIT_COMPLETE_OK) {
					return null;
				} else {
					return ZW_class.ZW_MultiCmdFrame(null, newCmd);
				}
			} else {
				return ZW_class.ZW_MultiCmdFrame(multiCmd, newCmd);
			}
		}

		/// <summary>
		/// .NET numbers Sunday as 0, while this mapping runs Monday 1 to Sunday 7. So
		/// DayOfWeek.Sunday becomes 7, and any value outside the enum gives 0.
		/// </summary>
		private int getZwaveWeekDay(DayOfWeek day) {
			switch(day) {
				case DayOfWeek.Monday:
					return 1;
				case DayOfWeek.Tuesday:
					return 2;
				case DayOfWeek.Wednesday:
					return 3;
				case DayOfWeek.Thursday:
					return 4;
				case DayOfWeek.Friday:
					return 5;
				case DayOfWeek.Saturday:
					return 6;
				case DayOfWeek.Sunday:
					return 7;
			}
			return 0;
		}
	
		////////////////// Meters /////////////////

		private void initMeter() {
			// Creates poller before the gauge is set up. A dynamic range starts at 0–2000 and is
			// later rescaled by setWattMeter; a fixed range stays at 0–3000. Tiny ticks are drawn
			// only when meterUseTinyTicks is set.
			poller = new Poller(this);

			if(Form1.meterRangeDynamic) {
				wattMeterAnalog.MaxValue = 2000;
				wattMeterAnalog.MinValue = 0;
				wattMeterAnalog.TickLargeFrequency = 250;
				wattMeterAnalog.TickSmallFrequency = 50;
				wattMeterAnalog.TickStartAngle = 0;
				wattMeterAnalog.TickTinyFrequency = Form1.meterUseTinyTicks?1:0;
				wattMeterAnalog.TickTinySize = 3;
			} else {
				wattMeterAnalog.MaxValue = 3000;
				wattMeterAnalog.MinValue = 0;
				wattMeterAnalog.TickLargeFrequency = 500;
				wattMeterAnalog.TickSmallFrequency = 100;
				wattMeterAnalog.TickStartAngle = 0;
				wattMeterAnalog.TickTinyFrequency = Form1.meterUseTinyTicks?5:0;
				wattMeterAnalog.TickTinySize = 3;
			}

			// Setting the index raises meterUpdateIntervalCombo_SelectedIndexChanged.
			// restartMeterTimer does nothing unless a timer is already running.
			meterUpdateIntervalCombo.SelectedIndex = 2;
		}

		private void addMeterDevice(byte id) {
			poller.Add(id);
		}

		private void removeMeterDevice(byte id) {
			poller.Remove(id);
		}

		/// <summary>
		/// The gauge and labels change only when source is in nodeList after GroupUnchecked. The
		/// poller gets every reading, even from nodes outside the list.
		/// </summary>
		private void setWattMeter(byte source, double value, string unit, double baseValue) {
			this.GroupUnchecked();
			for (int i = 0; i < nodeList.Count; i++) {
				Pridevex.ZWave.Communication.Node n = applicationLayer.GetNode((byte)nodeList[i]);
				if (source == n.Id) {
					// Picks a full-scale value from the series 1, 2, 5, 10, and so on, switching
					// at 70% of the next step. For example, 120 W is below 150, so the maximum
					// becomes 200, large ticks 40 and small ticks 8. A reading of 3600 gives
					// 10000.
					if(Form1.meterRangeDynamic) {
						if(value < 1) {
							this.wattMeterAnalog.MaxValue = 1;
						} else if(value < 1.5) {
							this.wattMeterAnalog.MaxValue = 2;
						} else if(value < 3.5) {
							this.wattMeterAnalog.MaxValue = 5;
						} else if(value < 7) {
							this.wattMeterAnalog.MaxValue = 10;
						} else if(value < 15) {
							this.wattMeterAnalog.MaxValue = 20;
						} else if(value < 35) {
							this.wattMeterAnalog.MaxValue = 50;
						} else if(value < 70) {
							this.wattMeterAnalog.MaxValue = 100;
						} else if(value < 150) {
							this.wattMeterAnalog.MaxValue = 200;
						} else if(value < 350) {
							this.wattMeterAnalog.MaxValue = 500;
						} else if(value < 700) {
							this.wattMeterAnalog.MaxValue = 1000;
						} else if(value < 1500) {
							this.wattMeterAnalog.MaxValue = 2000;
						} else if(value < 3500) {
							this.wattMeterAnalog.MaxValue = 5000;
						} else {
							this.wattMeterAnalog.MaxValue = 10000;
						}
						this.wattMeterAnalog.TickLargeFrequency = this.wattMeterAnalog.MaxValue/5;
						this.wattMeterAnalog.TickSmallFrequency = this.wattMeterAnalog.TickLargeFrequency/5;
						this.wattMeterAnalog.TickTinyFrequency = Form1.meterUseTinyTicks ? this.wattMeterAnalog.TickSmallFrequency/50 : 0;
					}
					this.wattMeterAnalog.Value = (float)value;
					// The label uses the current culture, while the poller text below uses the
					// invariant culture. So logged values always use '.' as the decimal separator.
					this.wattMeterLabel.Text = value.ToString();
					this.wattMeterUnitLabel.Text = unit;
					break;
				}
			}
			poller.SetWatts(source, baseValue, value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + unit);
		}

		/// <summary>
		/// Same filtering as setWattMeter, but the energy labels have no range to rescale.
		/// </summary>
		private void setWattHours(byte source, double value, string unit, double baseValue) {
			this.GroupUnchecked();
			for (int i = 0; i < nodeList.Count; i++) {
				Pridevex.ZWave.Communication.Node n = applicationLayer.GetNode((byte)nodeList[i]);
				if (source == n.Id) {
					this.wattHoursMeterLabel.Text = value.ToString();
					this.wattHoursMeterUnitLabel.Text = unit;
					break;
				}
			}
			poller.SetWattHours(source, baseValue, value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + unit);
		}

		/// <summary>
		/// Broadcasts a multilevel sensor get to the current nodeList, without regrouping. Nothing
		/// is sent when custclscmd is null or lacks that command class's name.
		/// </summary>
		private void getWatts(bool handleButtons) {
			if (this.custclscmd == null) {
				return;
			}
			ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass  sensorClass = CmdsCls._GetClass((byte)Pridevex.ZCmdClass.cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL);
			if (!this.custclscmd.ContainsKey(sensorClass.cmdClassName)) {
				return;
			}
			this.mySendZWaveCommand(ZW_class.FillCmd(ZW_class.ZW_SensorMultilevelGetFrame()), handleButtons, false);
		}

		/// <summary>
		/// Per-node variant that returns the outcome. True means the status was OK, which includes
		/// a queued send for a sleeping node; VERIFIED and any failure give false.
		/// </summary>
		public bool getWatts(byte id) {
			TXStatus status = this.mySendZWaveCommand(ZW_class.FillCmd(ZW_class.ZW_SensorMultilevelGetFrame()), id);
			return status == TXStatus.TRANSMIT_COMPLETE_OK;
		}

		/// <summary>
		/// Same gating as getWatts(bool), using the meter command class and a meter get frame.
		/// </summary>
		private void getWattHours(bool handleButtons) {
			if (this.custclscmd == null) {
				return;
			}
			ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass  meterClass = CmdsCls._GetClass((byte)Pridevex.ZCmdClass.cmdClass.COMMAND_CLASS_METER);
			if (!this.custclscmd.ContainsKey(meterClass.cmdClassName)) {
				return;
			}
			this.mySendZWaveCommand(ZW_class.FillCmd(ZW_class.ZW_MeterGetFrame()), handleButtons, false);
		}

		/// <summary>
		/// True for OK, including a queued send; any other status gives false.
		/// </summary>
		public bool getWattHours(byte id) {
			TXStatus status = this.mySendZWaveCommand(ZW_class.FillCmd(ZW_class.ZW_MeterGetFrame()), id);
			return status == TXStatus.TRANSMIT_COMPLETE_OK;
		}

		private void updateMeters() {
			getWatts(true);
			// wait in case meter is unlucky
			System.Threading.Thread.Sleep(100);
			getWattHours(true);
		}

		private void updateMeterButton_Click(object sender, System.EventArgs e) {
			// Groups first, because updateMeters sends to nodeList without regrouping.
			this.Group();
			this.updateMeters();
		}

		// the event handler for timer expiration
		private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e) {
			// A System.Timers.Timer with no SynchronizingObject raises Elapsed on a thread-pool
			// thread, so Poll runs off the UI thread.
			poller.Poll();
		}

		/// <summary>
		/// Maps the combo text to milliseconds; for example "2min" gives 120000. An unknown item or
		/// no selection falls back to 5000.
		/// </summary>
		int getMeterUpdateinterval() {
			if((string)meterUpdateIntervalCombo.SelectedItem == "1s") {
				return 1000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "2s") {
				return 2000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "5s") {
				return 5000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "10s") {
				return 10000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "30s") {
				return 30000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "1min") {
				return 60000;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "2min") {
				return 60000*2;
			} else if((string)meterUpdateIntervalCombo.SelectedItem == "5min") {
				return 60000*5;
			}
			return 5000;
		}

		/// <summary>
		/// Any running timer is replaced. The interval is read only when the timer is created, so a
		/// change in the combo box takes effect only through a restart. Errors are reset only when
		/// resetErrors is true.
		/// </summary>
		void startMeterTimer(bool resetErrors) {
			if (this.timer != null) {
				stopMeterTimer();
			}
			if(resetErrors) {
				poller.ResetErrors();
			}
			// AutoReset is true by default, so Elapsed keeps firing until the timer is stopped.
			this.timer = new System.Timers.Timer(getMeterUpdateinterval());
			this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent); 
			this.timer.Start();
			stopMeterTimerButton.Enabled = true;
			startMeterTimerButton.Enabled = false;
		}

		void stopMeterTimer() {
			if (this.timer == null) {
				return;
			}
			this.timer.Stop();
			// Setting timer to null also marks polling as off; meterOnOff, resetMeterButton_Click
			// and meterCalibrateButton_Click test this to decide whether to toggle the buttons.
			this.timer = null;
			stopMeterTimerButton.Enabled = false;
			startMeterTimerButton.Enabled = true;
		}

		/// <summary>
		/// Restarts only a running timer, and keeps the poller's error counts.
		/// </summary>
		void restartMeterTimer() {
			if (this.timer == null) {
				return;
			}
			stopMeterTimer();
			startMeterTimer(false);
		}

		private void startMeterTimerButton_Click(object sender, System.EventArgs e) {
			startMeterTimer(true);
		}

		private void stopMeterTimerButton_Click(object sender, System.EventArgs e) {
			stopMeterTimer();
		}


		private void meterUpdateIntervalCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			restartMeterTimer();
		}


		void meterOnOff(bool on) {
			if(on) {
				// The on state sends NODE_BROADCAST as the basic set value, and off sends 0.
				// Buttons are toggled only while no polling timer exists.
				this.command = ZW_class.ZW_BasicSetFrame(Form1.NODE_BROADCAST);
			} else {
				this.command = ZW_class.ZW_BasicSetFrame(0);
			}
			this.mySendZWaveCommand(this.command, timer == null, true);
		}

		private void meterOnButton_Click(object sender, System.EventArgs e) {
			meterOnOff(true);
		}

		private void meterOffButton_Click(object sender, System.EventArgs e) {
			meterOnOff(false);
		}

		private void resetMeterButton_Click(object sender, System.EventArgs e) {
			// Sent to the regrouped nodes. Buttons are toggled only when polling is off.
			this.command = ZW_class.ZW_MeterResetFrame();
			this.mySendZWaveCommand(this.command, timer == null, true);
		}

		private void meterCalibValueText_TextChanged(object sender, System.EventArgs e) {
			System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex("[1-9][0-9]*");
			System.Text.RegularExpressions.Regex r2 = new System.Text.RegularExpressions.Regex("[^0-9]");

			// Same integer check as textBoxWakeupTime_TextChanged; its error text is read back by
			// meterCalibrateButton_Click.
			if ((r1.IsMatch(this.meterCalibValueText.Text) && !r2.IsMatch(this.meterCalibValueText.Text))) {
				errorProvider1.SetError(this.meterCalibValueText, "");
			} else {
				errorProvider1.SetError(this.meterCalibValueText, "Only use integers");
			}
		}

		private void meterCalibTimeText_TextChanged(object sender, System.EventArgs e) {
			System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex("[1-9][0-9]*");
			System.Text.RegularExpressions.Regex r2 = new System.Text.RegularExpressions.Regex("[^0-9]");

			// Same integer check as textBoxWakeupTime_TextChanged, for the calibration time.
			if ((r1.IsMatch(this.meterCalibTimeText.Text) && !r2.IsMatch(this.meterCalibTimeText.Text))) {
				errorProvider1.SetError(this.meterCalibTimeText, "");
			} else {
				errorProvider1.SetError(this.meterCalibTimeText, "Only use integers");
			}
		}

		private void meterCalibrateButton_Click(object sender, System.EventArgs e) {
			// The order of checks matters: validation markers first, then empty boxes, then
			// parsing. An empty box carries a marker, so it is reported as "Incorrect Input".
			if (!errorProvider1.GetError(meterCalibTimeText).Equals("") || !errorProvider1.GetError(meterCalibValueText).Equals("")) {
				this.ThreadSafe_labelStatusFieldText = "Incorrect Input";
				return;
			}
			if (this.meterCalibValueText.TextLength == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please edit a calibration value";
				return;
			}
			if (this.meterCalibTimeText.TextLength == 0) {
				this.ThreadSafe_labelStatusFieldText = "Please edit a calibration time";
				return;
			}
			ushort value;
			ushort time;
			try {
				// Values above 65535, such as "70000", throw OverflowException. That is caught
				// below and reported as "Incorrect Input".
				value = System.Convert.ToUInt16(this.meterCalibValueText.Text, System.Globalization.CultureInfo.CurrentCulture);
				time = System.Convert.ToUInt16(this.meterCalibTimeText.Text, System.Globalization.CultureInfo.CurrentCulture);
			} catch (Exception) {
				this.ThreadSafe_labelStatusFieldText = "Incorrect Input";
				return;
			}

			byte sensorType = (byte)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_TYPE_POWER;

			// Field packing for the multilevel sensor value: precision in bits 7–5, scale in bits
			// 4–3, and size in bits 2–0. Precision and scale are 0 here and size is 4, so
			// precisionScaleSize is 0x04.
			byte precision = 0;
			precision = (byte)((precision << 5) & 224);
			byte scale = 0;
			scale = (byte)((scale << 3) & 24);
			byte size = 4;
			size = (byte)(size & 7);
			byte precisionScaleSize = (byte)(precision | scale | size);
			
			// Builds a set frame carrying the 16-bit value and time, then sends it to the
			// regrouped nodes.
			this.command = ZW_class.ZW_SensorMultilevelSetFrame_16_2(sensorType, precisionScaleSize, value, time);
			this.mySendZWaveCommand(this.command, this.timer == null, true);
		}

		private void meterLogFileBrowse_Click(object sender, System.EventArgs e) {
			SaveFileDialog fileDialog = new SaveFileDialog();
			fileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
			fileDialog.RestoreDirectory = true;
			fileDialog.OverwritePrompt = true;
			// The chosen path is applied to the poller only while logging is checked. If opening
			// fails, the path box is cleared.
			if(fileDialog.ShowDialog() == DialogResult.OK) {
				this.meterLogFileEdit.Text = fileDialog.FileName;
				if(this.meterLogFileCheck.Checked) {
					try {
						poller.SetFile(this.meterLogFileEdit.Text);
					} catch(Exception ex) {
						MessageBox.Show(this, "Could not open file:\n" + ex.Message);
						this.meterLogFileEdit.Text = "";
					}
				}
			}
		}

		private void meterLogFileCheck_CheckedChanged(object sender, System.EventArgs e) {
			if(meterLogFileCheck.Checked) {
				// Passes whatever path is in the box; null turns logging off in the poller.
				poller.SetFile(this.meterLogFileEdit.Text);
			} else {
				poller.SetFile(null);
			}
		}

		//////////////// Firmware Update ////////////////

		private void firmwareBrowseButton_Click(object sender, System.EventArgs e) {
			// create openfiledialog
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Filter = "bin files (*.bin)|*.bin|All files (*.*)|*.*";
			fileDialog.RestoreDirectory = true;
			if(fileDialog.ShowDialog() == DialogResult.OK) {
				this.firmwareFileBox.Text = fileDialog.FileName;
				// Update is enabled even when no header could be read; the label then shows only
				// the prompt.
				this.firmwareUpdateButton.Enabled = true;
				string info = this.getFirmwareInfo(fileDialog.FileName);
				string readyText = "Press \"Update\" to start";
				if(info != null) {
					info = "Firmware file: " + info + "\n" + readyText;
				} else {
					info = readyText;
				}
				this.firmwareUpdateStatusLabel.Text = info;
			}
		}

		/// <summary>
		/// Reads six bytes at file offset 1038: a two-byte big-endian manufacturer id (0x12 0x34
		/// shows as "1234"), then product type major and minor, then firmware id major and minor.
		/// Past the end of the file ReadByte returns -1 rather than throwing, and any exception
		/// gives null.
		/// </summary>
		string getFirmwareInfo(String filename) {
			try {
				FileStream s = File.OpenRead(filename);
				s.Seek(1038, SeekOrigin.Begin);
				int man = (s.ReadByte() << 8) | s.ReadByte();
				int ptmajor = s.ReadByte();
				int ptminor = s.ReadByte();
				int fwmajor = s.ReadByte();
				int fwminor = s.ReadByte();
				s.Close();
				return "MID: " + man.ToString("X") + ", PID: " + ptmajor + "." + ptminor + ", FWID: " + fwmajor + "." + fwminor;
			} catch (Exception) {
				return null;
			}
		}

		private void firmwareUpdateButton_Click(object sender, System.EventArgs e) {
			// read the content of the "new" file
			this.firmwareUpgradeProgressBar.Value = 0;
			string filename = firmwareFileBox.Text;
			FileInfo fi = new FileInfo(filename);
			if (!fi.Exists) {
				MessageBox.Show("The given file does not exist.");
				return;
			}

			// The whole file is read into memory. If the offset option is checked, the first
			// FIRMWARE_SKIP_BYTES are dropped.
			BinaryReader newFile = new BinaryReader(File.OpenRead(filename));
			int newSize = (int)fi.Length;
			// new fw header at this position
			int headerOffset = Form1.INFO_OFFSET;
			// skip the delta update header when not sent
			if(this.firmwareUpdateOffset.Checked) {
				if(newSize <= Form1.FIRMWARE_SKIP_BYTES) {
					MessageBox.Show("Firmware File too small");
					newFile.Close();
					return;
				}
				byte[] tmp = new byte[Form1.FIRMWARE_SKIP_BYTES];
				newSize -= Form1.FIRMWARE_SKIP_BYTES;
				try {
					if(newFile.Read(tmp, 0, Form1.FIRMWARE_SKIP_BYTES) != Form1.FIRMWARE_SKIP_BYTES) {
						throw new Exception("file truncated");
					}
				} catch (Exception ex) {
					MessageBox.Show("Could not read firmware file: " + ex.Message);
					newFile.Close();
					return;
				}
				// Keeps the header at the same place in the original file: in the trimmed buffer
				// it sits at INFO_OFFSET minus FIRMWARE_SKIP_BYTES.
				headerOffset -= Form1.FIRMWARE_SKIP_BYTES;
			}

			byte[] newFirmware = new byte[newSize];

			try {
				// Read can return fewer bytes than asked for; any short read is treated as a
				// truncated file.
				if(newFile.Read(newFirmware, 0, newSize) != newSize) {
					throw new Exception("file truncated");
				}

				// The six header bytes must lie inside the buffer. A smaller image leaves
				// firmwareData unchanged and starts nothing, with no message.
				if(newSize > headerOffset + 6) {
					this.firmwareData = newFirmware;
					// Same big-endian layout that getFirmwareInfo shows. These new* fields are
					// what checkFirmwareUpdate compares against the device's old* values.
					this.newManufacturerId = (firmwareData[headerOffset+0] << 8) | firmwareData[headerOffset+1];
					this.newProductTypeMajor = firmwareData[headerOffset+2];
					this.newProductTypeMinor = firmwareData[headerOffset+3];
					this.newFwIdMajor = firmwareData[headerOffset+4];
					this.newFwIdMinor = firmwareData[headerOffset+5];
					this.startFirmwareUpdate();
				}
			} catch (Exception ex) {
				MessageBox.Show("Could not read firmware file: " + ex.Message);
			}
			newFile.Close();		
		}

		void startFirmwareUpdate() {
			// Forcing skips every compatibility check. The confirmation defaults to No, and only a
			// Yes goes on to the update request.
			if(forceUpdateCheck.Checked) {
				DialogResult r =  MessageBox.Show(this, "You have selected to skip any firmware compatibility checks.\n" +
					"This may destroy the device.\nDo you really want to continue?", "Firmware Update", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if(r == DialogResult.No) {
					return;
				}
				doFirmwareUpdate();
				return;
			}
			// Sets updateFirmwareOnInformation, then sends a firmware metadata get to the grouped
			// nodes.
			requestFwInfoForUpdate();
		}


		ushort calculateCheckSum(byte[] content) {
			return 0;
		}

		private void requestFwInfoForUpdate() {
			this.updateFirmwareOnInformation = true;
			this.mySendZWaveCommand(ZW_class.ZW_FirmwareMDGetFrame(), true, true);
		}

		private void requestDeviceInfoForUpdate() {
			// Sets the same flag as requestFwInfoForUpdate, but sends a manufacturer-specific get
			// instead.
			this.updateFirmwareOnInformation = true;
			this.mySendZWaveCommand(ZW_class.ZW_ManufacturerSpecificGetFrame(), true, true);
		}

		void checkFirmwareUpdate() {
			// Versions are compared as major*1000+minor. For example, an old 1.20 is 1020 and a
			// new 2.3 is 2003, so the update goes ahead; swapping them is refused as a downgrade.
			int oldFw = oldFwIdMajor*1000 + oldFwIdMinor;
			int newFw = newFwIdMajor*1000 + newFwIdMinor;
			string oldVersion = "" + oldFwIdMajor + "." + oldFwIdMinor;
			string newVersion = "" + newFwIdMajor + "." + newFwIdMinor;
			// Checks run in order: manufacturer, product type, downgrade, then same version.
			// Re-flashing the same version needs an explicit Yes, and the dialog defaults to No.
			if(this.oldManufacturerId != this.newManufacturerId) {
				MessageBox.Show(this, "The firmware is not compatible!\nThe new firmware does not match the device's manufacturer.", 
					"Firmware Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(this.oldProductTypeMajor != this.newProductTypeMajor || this.oldProductTypeMinor != this.newProductTypeMinor) {
				MessageBox.Show(this, "The firmware is not compatible!\nThe new firmware does not match the device's product type.", 
					"Firmware Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(oldFw > newFw) {
				MessageBox.Show(this, "The device has firmware version " + oldVersion + " installed.\n" + 
					"It cannot be downgraded to " + newVersion + ".", 
					"Firmware Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if(oldFw == newFw) {
				DialogResult r = MessageBox.Show(this, "The device has firmware version " + oldVersion + " installed.\n" + 
					"The new firmware has the same version.\n" +
					"Do you really want to update the same version again?", 
					"Firmware Update", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if(r != DialogResult.Yes) {
					return;
				}
			}
			this.doFirmwareUpdate();
		}

		void doFirmwareUpdate() {
			this.firmwareUpdateStatusLabel.Text = "Updating firmware, " + this.firmwareData.Length + " bytes.";
			ushort chksum = calculateCheckSum(this.firmwareData);
			// send request
			EnableButtons(false, false);
			// Chunk requests are ignored until a valid-combination report sets this flag again.
			this.enableFwUpdate = false;
			// The high bit of the firmware id major is set when the offset option is unchecked;
			// for example, major 3 becomes 131. The request goes to the regrouped nodes, with
			// buttons disabled around the send here rather than by mySendZWaveCommand.
			this.command = ZW_class.ZW_FirmwareUpdateRequestGetFrame((ushort)this.newManufacturerId, (byte)(this.newFwIdMajor | (this.firmwareUpdateOffset.Checked ? 0 : 128)), 
				(byte)this.newFwIdMinor, chksum);
			this.mySendZWaveCommand(this.command, false, true);
			EnableButtons(true, false);
		}

		void firmwareUpdateRequestReportReceived(byte[] data) {
			// The status byte at data[2] is read as a cmds value. Only the three listed values are
			// handled; any other value changes nothing.
			cmdFirmwareMetaData.cmds cmd = (cmdFirmwareMetaData.cmds)data[2];
			switch(cmd) {
				case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_REPORT_INVALID_COMBINATION:
					firmwareUpdateStatusLabel.Text = "Invalid combination";
					EnableButtons(true, false);
					this.firmwareUpdateButton.Enabled = true;
					break;
				case cmdFirmwareMetaData.cmds.FIRMWARE_MD_GET:
					firmwareUpdateStatusLabel.Text = "Authentication Required";
					EnableButtons(true, false);
					this.firmwareUpdateButton.Enabled = true;
					break;
				// Buttons stay disabled here, so the chunk transfer that follows runs without
				// them.
				case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_REPORT_VALID_COMBINATION:
					firmwareUpdateStatusLabel.Text = "Waiting for data requests";
					this.enableFwUpdate = true;
					break;
			}
		}

		void firmwareUpdateGetReceived(byte nodeId, byte[] data) {
			if (data == null || data.Length < 5) {
				return;
			}
			// data[2] is how many reports are requested. data[3..4] is a 15-bit report number:
			// 0x80 0x05 gives 5, and 0x01 0x02 gives 258.
			int numberOfReports = data[2];
			// ignore reserved bit
			int reportNumber = ((data[3] & 0x7F) << 8) | data[4];
			this.firmwareUpdateStatusLabel.Text = "Sending Firmware Chunks";
			this.sendFwChunks(nodeId, this.firmwareData, numberOfReports, reportNumber);
		}

		/// <summary>
		/// Refuses when updates are not enabled, when the report number is below 1, when no
		/// firmware is loaded, or when the first chunk would start past the end; in each case the
		/// buttons are re-enabled. The long cast keeps a large report number times CHUNK_SIZE from
		/// overflowing.
		/// </summary>
		void sendFwChunks(byte nodeId, byte[] fw, int numberOfChunks, int firstChunk) {
			if(!this.enableFwUpdate || firstChunk < 1 || fw == null
				|| (long)(firstChunk - 1) * Form1.CHUNK_SIZE > fw.Length) {
				EnableButtons(true, false);
				return;
			}
			for(int i = 0; i < numberOfChunks; i++) {
				// Stops as soon as the last chunk is sent, even if more reports were requested.
				if(sendFwChunk(nodeId, fw, firstChunk + i)) {
					return;
				}
			}
		}

		// returns true after last chunk
		bool sendFwChunk(byte nodeId, byte[] fw, int chunk) {
			// wait some time
			System.Threading.Thread.Sleep(10);
			// get current fw chunk
			int fwOffset = (chunk-1)*Form1.CHUNK_SIZE;
			// Chunk n starts at (n-1)*CHUNK_SIZE. A chunk is last when it reaches the end of the
			// image; it is shortened to fit, and it is empty when it starts exactly at the end.
			int chunkSize = Form1.CHUNK_SIZE;
			bool last = false;
			if(fwOffset+Form1.CHUNK_SIZE >= fw.Length) {
				chunkSize = fw.Length - fwOffset;
				last = true;
			}
			// update progress bar
			if(last) {
				this.firmwareUpgradeProgressBar.Value = 100;
			} else {
				// Progress is the start offset as a percentage, so offset 500 of 2000 shows 25.
				// The last chunk always shows 100.
				this.firmwareUpgradeProgressBar.Value = (100 * fwOffset)/fw.Length;
			}
			// create data
			byte[] data = new byte[chunkSize];
			for(int i = 0; i < chunkSize; i++) {
				data[i] = fw[fwOffset + i];
			}
			
			// create and send command
			this.command = ZW_class.ZW_FirmwareUpdateReportFrame(last, (ushort)chunk, data);
			// Forced sending with retries: a sleeping target is still sent to at once, with up to
			// three attempts.
			this.mySendZWaveCommand(this.command, nodeId, true, true);
			return last;
		}
	}
}
