/*
 * Handles firmware and manufacturer-info replies, the thermostat view and the serial service port
 * for the main form. Firmware metadata and manufacturer-specific replies update labels. While
 * updateFirmwareOnInformation is set, a metadata reply calls requestDeviceInfoForUpdate, and a
 * manufacturer-specific reply then calls checkFirmwareUpdate and clears the flag. Thermostat
 * handlers build climate schedule, override and clock frames into the shared command field, may
 * wrap them in a multi-command frame, and send them through mySendZWaveCommand. The service port
 * is a SerialLayer: its incoming commands go to a ServiceHandler, and non-null replies are written
 * back to it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Pridevex.ZCmdClass;
using Pridevex.ZWave.Communication;

using SerialIntf;
using ZWave;

namespace ZWavePCController
{
    public partial class Form1 : Form
    {
        private static string baudRate = "115200";

        private void firmwareUpdateStatusReceived(byte[] data)
        {
            // Byte 2 of the reply selects the outcome. A value not listed leaves the label
            // unchanged, but the buttons below are still re-enabled.
            switch ((cmdFirmwareMetaData.cmds)data[2])
            {
                case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_REPORT_VALID_COMBINATION:
                    {
                        firmwareUpdateStatusLabel.Text = "Firmware successfully transmitted";
                        break;
                    }
                case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_REPORT_INVALID_COMBINATION:
                    {
                        firmwareUpdateStatusLabel.Text = "Unable to receive firmware (no chksum error)";
                        break;
                    }
                case cmdFirmwareMetaData.cmds.FIRMWARE_MD_GET:
                    {
                        firmwareUpdateStatusLabel.Text = "Unable to receive firmware";
                        break;
                    }
            }
            EnableButtons(true, false);
            firmwareUpdateButton.Enabled = true;
        }

        private void firmwareInfoButton_Click(object sender, EventArgs e)
        {
            // Clearing the flag keeps a manual query from starting the update chain in
            // firmwareMetadataReceived.
            updateFirmwareOnInformation = false;
            mySendZWaveCommand(ZW_class.ZW_FirmwareMDGetFrame(), true, true);
        }

        private void firmwareMetadataReceived(byte[] data)
        {
            // Bytes 2-3 form a big-endian 16-bit id, e.g. 0x01 and 0x2C give 0x012C, shown in hex
            // as "12C". The checksum in bytes 6-7 is built the same way but shown in decimal.
            oldManufacturerId = (data[2] << 8) | data[3];
            oldFwIdMajor = data[4];
            oldFwIdMinor = data[5];
            int chkSum = (data[6] << 8) | data[7];
            firmwareInfoLabel.Text = "MID: " + oldManufacturerId.ToString("X") + ", FWID: " + oldFwIdMajor + "." + oldFwIdMinor +
                ", ChkSum: " + chkSum;
            // The flag is left set here so that manufacturerSpecificReceived continues on to
            // checkFirmwareUpdate.
            if (updateFirmwareOnInformation)
                requestDeviceInfoForUpdate();
        }

        private void deviceInfoButton_Click(object sender, EventArgs e)
        {
            updateFirmwareOnInformation = false;
            mySendZWaveCommand(ZW_class.ZW_ManufacturerSpecificGetFrame(), true, true);
        }

        private void manufacturerSpecificReceived(byte[] data)
        {
            int manufacturerId = (data[2] << 8) | data[3];
            // Product type bytes go into form fields, like the firmware ids above, so they outlive
            // this call; the product id is only displayed.
            oldProductTypeMajor = data[4];
            oldProductTypeMinor = data[5];
            int productIDMajor = data[6];
            int productIDMinor = data[7];
            deviceInfoLabel.Text = "MID: " + manufacturerId.ToString("X") + ", Prod: " + oldProductTypeMajor + "." + oldProductTypeMinor +
                ", PID: " + productIDMajor + "." + productIDMinor;
            deviceInfoAddLabel.Text = Manufacturers.getProduct(manufacturerId, oldProductTypeMajor, oldProductTypeMinor,
                productIDMajor, productIDMinor);
            if (updateFirmwareOnInformation)
            {
                // Cleared before checkFirmwareUpdate so that a later manufacturer reply does not
                // run the check again.
                updateFirmwareOnInformation = false;
                checkFirmwareUpdate();
            }

        }



        #region thermostat view

        private void initThermostat()
        {

            schedule = new Schedule();
            schedule.ReadFromFile();
            // Adds one entry per schedule index 0-6 in order, so the combo index matches the
            // GetByIndex call in buttonThermostatSchedule_Click; SelectedIndex is reset to 0 on
            // each pass.
            for (int i = 0; i < 7; i++)
            {
                thermostatDayCombo.Items.Add(schedule.GetByIndex(i).DayString());
                thermostatDayCombo.SelectedIndex = 0;
            }
            wakeupIntervalThermostatComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Maps the combo text to minutes. Any unlisted text falls back to 1 minute.
        /// </summary>
        private void thermostatWakeUp_Click(object sender, EventArgs e)
        {
            uint wakeupInterval = 1;
            if ((string)wakeupIntervalThermostatComboBox.SelectedItem == "5 min")
            {
                wakeupInterval = 5;
            }
            else if ((string)wakeupIntervalThermostatComboBox.SelectedItem == "10 min")
            {
                wakeupInterval = 10;
            }
            else if ((string)wakeupIntervalThermostatComboBox.SelectedItem == "15 min")
            {
                wakeupInterval = 15;
            }
            else if ((string)wakeupIntervalThermostatComboBox.SelectedItem == "30 min")
            {
                wakeupInterval = 30;
            }
            else if ((string)wakeupIntervalThermostatComboBox.SelectedItem == "1h")
            {
                wakeupInterval = 60;
            }
            sendWakeUpTime(wakeupInterval, true, true);
        }

        private void setClock(int nodeId, bool useReport, bool useMultiCmd)
        {
            DateTime dt = DateTime.Now;
            // Packs the weekday into bits 7-5 and the hour into bits 4-0; e.g. weekday value 3 at
            // 14:05 gives 0x60 | 0x0E = 0x6E, with minute byte 5. Hours 0-23 fit in the 5 bits.
            byte weekDayBits = (byte)((getZwaveWeekDay(dt.DayOfWeek) << 5) & 0xE0);
            byte hourBits = (byte)(dt.Hour & 0x1F);
            byte zwClockbyte = (byte)(weekDayBits | hourBits);
            byte zwMinute = (byte)dt.Minute;
            // useReport picks a clock report frame over a clock set frame; either result goes into
            // the shared command field.
            command = (useReport) ? ZW_class.ZW_ClockReportFrame(zwClockbyte, zwMinute) : ZW_class.ZW_ClockSetFrame(zwClockbyte, zwMinute);
            // Wrapping needs both flags. The last send argument is true only when sending
            // unwrapped with the direct flag, so the two never apply together.
            if (useMultiCmd && thermostatSendMetadataDirectly)
                command = ZW_class.ZW_MultiCmdFrame(null, command);
            // -1 means no target node and uses the send overload without a node id.
            if (nodeId == -1)
                mySendZWaveCommand(command, true, true);
            else
            {
                mySendZWaveCommand(command, (byte)nodeId, false, !useMultiCmd && thermostatSendMetadataDirectly);
            }                
        }

        private void HandleClimateControlChangedGet(byte nodeId, bool useMultiCmd)
        {
            // ScheduleUpdateCount is cast to byte, so counts above 255 wrap.
            command = ZW_class.ZW_ClimateScheduleChangedReportFrame((byte)schedule.ScheduleUpdateCount);
            if (useMultiCmd && thermostatSendMetadataDirectly)
                command = ZW_class.ZW_MultiCmdFrame(null, command);
            mySendZWaveCommand(command, nodeId, false, !useMultiCmd && thermostatSendMetadataDirectly);
        }

        private void HandleClimateControlOverrideGet(byte nodeId, bool useMultiCmd)
        {
            // Echoes the override last set by SetAndSendOverride or received in
            // HandleClimateControlOverrideReport.
            command = ZW_class.ZW_ClimateScheduleOverrideReportFrame(currentOverrideType, currentOverrideState);
            if (useMultiCmd && thermostatSendMetadataDirectly)
                command = ZW_class.ZW_MultiCmdFrame(null, command);
            mySendZWaveCommand(command, nodeId, false, !useMultiCmd && thermostatSendMetadataDirectly);
        }

        private void buttonThermostatSchedule_Click(object sender, EventArgs e)
        {
            ScheduleEntry entry = schedule.GetByIndex(thermostatDayCombo.SelectedIndex);
            ScheduleEditForm editForm = new ScheduleEditForm(entry);
            editForm.ShowDialog(this);
            // Only an OK result invalidates and saves the schedule; nothing is sent to the device
            // here.
            if (editForm.DialogResult == DialogResult.OK)
            {
                thermostatStatus.Text = "Device will fetch Schedule when it awakes";
                schedule.Invalidate();
                schedule.WriteToFile();
            }
            else
            {
                thermostatStatus.Text = "Schedule Change aborted";
            }
            // Forms shown with ShowDialog are not disposed when closed, so this releases it
            // explicitly.
            editForm.Dispose();
        }

        private void HandleClimateScheduleGet(byte nodeId, bool useMultiCmd, byte weekDay)
        {
            // Keeps only the low three bits, so the day passed to GetByDay is 0-7.
            weekDay &= 0x07;
            ScheduleEntry entry = schedule.GetByDay(weekDay);
            // Nine setpoints of three bytes each, 27 bytes in all. Every slot is written whether
            // used or not, so the report length is fixed.
            byte[] byteArray = new byte[3 * 9];
            int arrayIndex = 0;
            for (int setpointIndex = 0; setpointIndex < 9; setpointIndex++)
            {
                SetPoint setpoint = entry.GetSetPoint(setpointIndex);
                if (setpoint.Used)
                {
                    // The hour is masked to 5 bits and the minute to 6. The third byte is 0x7A for
                    // energy saving and 0 otherwise, the same state values the override buttons
                    // send.
                    byteArray[arrayIndex++] = (byte)(setpoint.Start.Hour & 0x1Fu);
                    byteArray[arrayIndex++] = (byte)(setpoint.Start.Minute & 0x3Fu);
                    byteArray[arrayIndex++] = (byte)((setpoint.State == SetPoint.StateType.ENERGY_SAVING) ? 0x7A : 0x0);
                }
                else
                {
                    // Unused setpoints are sent as 0, 0, 0x7F, the same state byte that
                    // thermostatOverrideNone_Click sends.
                    byteArray[arrayIndex++] = 0x00;
                    byteArray[arrayIndex++] = 0x00;
                    byteArray[arrayIndex++] = 0x7f;
                }
            }
            command = ZW_class.ZW_ClimateScheduleReportFrame(weekDay, byteArray);
            // This uses thermostatSendScheduleDirectly, not the metadata flag that the clock and
            // override reports check.
            if (useMultiCmd && thermostatSendScheduleDirectly)
                command = ZW_class.ZW_MultiCmdFrame(null, command);

            thermostatStatus.Text = "Sending schedule for " + entry.DayString();
            mySendZWaveCommand(command, nodeId, false, !useMultiCmd && thermostatSendScheduleDirectly);
        }

        private void HandleClimateControlOverrideReport(byte[] data)
        {
            // Only the low two bits of byte 2 give the type. Byte 3 is kept unmasked so
            // HandleClimateControlOverrideGet can echo it.
            currentOverrideType = (byte)(data[2] & 0x03u);
            currentOverrideState = data[3];
            // Type 0 shows the clock whatever the state. For other types, 0x7A and 0x79 show the
            // star, 0 shows the sun, and any other state clears the image.
            if (currentOverrideType == 0)
                thermostatOverrideLabel.Image = global::ZWavePCController.Properties.Resources.clock;
            else
            {
                if (currentOverrideState == 0x7A)
                    thermostatOverrideLabel.Image = global::ZWavePCController.Properties.Resources.star;
                else if (currentOverrideState == 0x79)
                    thermostatOverrideLabel.Image = global::ZWavePCController.Properties.Resources.star;
                else if (currentOverrideState == 0)
                    thermostatOverrideLabel.Image = global::ZWavePCController.Properties.Resources.sun;
                else
                    thermostatOverrideLabel.Image = null;
            }
        }

        private void HandleBatteryReport(byte batLevel)
        {
            // A level equal to NODE_BROADCAST is shown as a warning; any other value is shown as a
            // two-digit percentage, e.g. 7 gives "07%".
            if (batLevel == NODE_BROADCAST)
                thermostatBatteryLabel.Text = "Low Warning";
            else
                thermostatBatteryLabel.Text = batLevel.ToString("D2") + "%";
        }

        private void SetAndSendOverride(byte type, byte state)
        {
            // Stores the values first so later override gets report them, then sends a set
            // followed by a get. The 10 ms sleep blocks the calling thread between the two sends.
            currentOverrideType = type;
            currentOverrideState = state;
            command = ZW_class.ZW_ClimateScheduleOverrideSetFrame(type, state);
            mySendZWaveCommand(command, true, true);
            System.Threading.Thread.Sleep(10);
            command = ZW_class.ZW_ClimateScheduleOverrideGetFrame();
            mySendZWaveCommand(command, true, true);
            thermostatStatus.Text = "Sending Override when device awakes";
        }

        private void SetAndSendOverride(byte state)
        {
            // Uses type 0x01, which HandleClimateControlOverrideReport treats as non-zero, so the
            // icon is chosen by state.
            SetAndSendOverride(0x01, state);
        }

        private void thermostatOverrideHeating_Click(object sender, EventArgs e)
        {
            // Heating is type 1 with state 0, which the report handler shows as the sun.
            SetAndSendOverride(0x00);
        }

        private void thermostatOverrideEnergySaving_Click(object sender, EventArgs e)
        {
            SetAndSendOverride(0x7A);
        }

        private void thermostatOverrideNone_Click(object sender, EventArgs e)
        {
            // Type 0 with state 0x7F; the report handler shows the clock for any type 0.
            SetAndSendOverride(0x00, 0x7f);
        }

        #endregion


        private void buildSerialPortMenu()
        {
            // Creates the handler and serial layer used by SerialCommandEvent and
            // serialServicePortSelected, so this must run before either of them.
            serviceHandler = new ServiceHandler(this);
            serialLayer = new SerialIntf.SerialLayer();
            serialLayer.SerialCommandEvent += SerialCommandEvent;
            // The disabled entry comes first and starts checked, matching a port that is not yet
            // open.
            MenuItem m = new MenuItem(serialPortdisabledName);
            m.Checked = true;
            m.Click += menuServicePortSelected_Click;
            menuServicePort.MenuItems.Add(m);
            foreach (string s in portNames)
            {
                m = new MenuItem(s);
                m.Click += menuServicePortSelected_Click;
                menuServicePort.MenuItems.Add(m);
            }
        }

        private void SerialCommandEvent(object sender, SerialCommandEventArgs e)
        {
            // A null result means no reply is written to the port.
            string result = serviceHandler.performCommand(e.Command);
            if (result != null)
                serialLayer.Write(result);
        }

        void serialServicePortSelected(string port)
        {
            // Closes any open port first, so choosing the disabled entry just leaves the port
            // closed.
            serialLayer.Close();
            if (port != serialPortdisabledName)
            {
                string plainPort = PortStr(port);
                try
                {
                    serialLayer.Open("ZWaveRS232", plainPort);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message);
                    // On failure, the menus below are updated as if the disabled entry had been
                    // chosen.
                    port = serialPortdisabledName;
                }
            }
            // Checks only items whose text equals the chosen port and unchecks all others.
            foreach (MenuItem m in menuServicePort.MenuItems)
            {
                if (m.Text == port)
                {
                    m.Checked = true;
                }
                else
                {
                    m.Checked = false;
                }
            }
            // Disables the item with the same text in menuPort, so that port can't also be chosen
            // there; every other item is re-enabled.
            foreach (MenuItem m in menuPort.MenuItems)
            {
                if (m.Text == port)
                {
                    m.Enabled = false;
                }
                else
                {
                    m.Enabled = true;
                }
            }

        }


        /// <summary>
        /// Pairs a command type with its payload bytes; the params array is stored as passed, not
        /// copied.
        /// </summary>
        public class CommandClass
        {
            private Pridevex.ZWave.Communication.DataFrame.CommandType this_cmd;
            private byte[] this_data;

            public CommandClass(Pridevex.ZWave.Communication.DataFrame.CommandType command, params byte[] data)
            {
                this_cmd = command;
                this_data = data;
            }

            public Pridevex.ZWave.Communication.DataFrame.CommandType Cmd
            {
                get
                {
                    return this_cmd;
                }
            }

            public byte[] Data
            {
                get
                {
                    return this_data;
                }

            }

        }

        private delegate void AssociationDelegate(byte bNodeID, byte groupID);
        private enum RegEntries
        {
            COMPORT,
            INSTALL_PATH
        }

        private delegate void StringDelegate(string text);
        private delegate string StringVoidDelegate();
        private delegate void TwoBooleansDelegate(bool bEnabled, bool bAbortEnabled);
        /// <summary>
        /// String constants for the port and baud rate settings.
        /// </summary>
        struct regEntries
        {
            public const String PORT = "port";
            public const String BAUDRATE = "baudrate";
        }

    }
}
