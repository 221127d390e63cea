/*
 * Receives application command frames from the Z-Wave library, decodes them and updates the form,
 * and keeps per-node command queues that are flushed when a sleeping node reports that it is
 * awake. ApplicationCommandEvent moves each event onto the UI thread and splits the payload into
 * status, source node and command bytes. It passes these to HandlePacket, which updates node rows,
 * association views, meter and sensor readouts, serial text and wake-up labels, and recurses into
 * Multi Command encapsulations. AddCommand fills the _framesToSend queues and the shared
 * cmdInQueue counter. ExecuteCommand drains them on a wake-up notification, sends a combined frame
 * ending in Wake Up Get and No More Information when the node is present, and arms wakeUpTimer and
 * onWakeUpTimer, which EndWakeUp and the timer callbacks dispose. The SUC/SIS radio handlers and
 * the debug check box switch controller and logging options.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Pridevex.ZWave;
using Pridevex.ZWave.Communication;


using Pridevex.ZCmdClass;

using Pridevex.ZWave.Logging;


namespace ZWavePCController
{
    /// <summary>
    /// Main GUI class..
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Entry point for received application commands. A call from another thread is re-issued
        /// on the UI thread through Invoke and then returns, so everything below runs on the UI
        /// thread. An ObjectDisposedException from Invoke is ignored, so events that arrive while
        /// the form is closing are dropped.
        /// </summary>
        private void ApplicationCommandEvent(Object sender, ApplicationCommandEventArgs e)
        {
            if (this.InvokeRequired)
            {
                try
                {
                    EventHandler<ApplicationCommandEventArgs> d = new EventHandler<ApplicationCommandEventArgs>(ApplicationCommandEvent);
                    this.Invoke(d, new Object[] { this, e });
                }
                catch (ObjectDisposedException)
                {
                    // If closing
                }
                return;
            }

            // The payload is read as [status, source node, data length, data...]. For example 00
            // 05 03 20 03 FF gives status 0, node 5 and data 20 03 FF, where the first data byte
            // is taken as the command class and the second as the command.
            if (e.GetPacket.Length > 2)
            {
                byte status = e.GetPacket.GetPayload()[0];
                byte source = e.GetPacket.GetPayload()[1];
                byte rxlength = e.GetPacket.GetPayload()[2];

                // These defaults remain when the length byte is zero: data stays null, the class
                // stays COMMAND_CLASS_NON_INTEROPERABLE and the command stays 0.
                byte[] data = null;
                cmdClass cmdClass = cmdClass.COMMAND_CLASS_NON_INTEROPERABLE;
                bool cmdClassUnknown = false;
                byte cmd = 0;

                if (rxlength > 0)
                {
                    data = new byte[rxlength];
                    // Copies exactly rxlength bytes starting at payload index 3, taking the length
                    // byte as given, so the payload must hold 3 + rxlength bytes.
                    for (int i = 0; i < rxlength; i++)
                    {
                        data[i] = e.GetPacket.GetPayload()[3 + i];
                    }
                    try
                    {
                        // Casting a byte to an enum never throws in C#, so an undefined class
                        // value is looked up and marked unknown here.
                        cmdClass = (cmdClass)data[0];
                        cmdClassUnknown = !Enum.IsDefined(typeof(cmdClass), cmdClass);
                    }
                    catch
                    {
                        cmdClassUnknown = true;
                    }
                    // A one-byte frame carries a class but no command, so cmd stays 0 in that
                    // case.
                    if (data.Length > 1)
                    {
                        cmd = data[1];
                    }
                }

                // isEmbedded is false for frames taken straight from the radio; the contents of a
                // Multi Command frame are re-dispatched with true.
                HandlePacket(cmdClass, cmdClassUnknown, source, status, cmd, data, false);
             
            }
        }

        /// <summary>
        /// Decodes one command frame. First, if CmdSend is set, the frame is shown on the two
        /// received-data labels and the flag is cleared, so only the first frame after such a send
        /// is shown there. Then the status byte gives the frame type text and the class and command
        /// pick an action. Any exception inside that dispatch is shown on the status label instead
        /// of escaping. isEmbedded is passed through to the handlers that answer the node.
        /// </summary>
        private void HandlePacket(cmdClass cmdClass, bool cmdClassUnknown, byte source, byte status, byte cmd, byte[] data, bool isEmbedded)
        {
            if (CmdSend)
            {
                StringBuilder sb;

                int i = 0;
                // For a version frame, data bytes 2 to 6 are labeled in turn and other positions
                // add nothing, so a frame of 5 bytes shows only Lib, Pro and Sub.
                if(cmdClass == cmdClass.COMMAND_CLASS_VERSION)
                {
                    sb = new StringBuilder();
                    for (i = 0; i < data.Length; i++)
                    {
                        switch (i)
                        {
                            case 2: sb.Append(" Lib: "); sb.Append(data[2]); break;
                            case 3: sb.Append(" Pro: "); sb.Append(data[3]); break;
                            case 4: sb.Append(" Sub: "); sb.Append(data[4]); break;
                            case 5: sb.Append(" App: "); sb.Append(data[5]); break;
                            case 6: sb.Append(" Sub: "); sb.Append(data[6]); break;
                            default:
                                break;
                        }
                    }
                    labelCmdClassRxed.Text = "" + sb.ToString();
                    labelSerialRxed.Text = "" + sb.ToString();
                }
                else
                {
                    // Starts with the source node as three digits and the class byte in hex. i
                    // ends at 1, so the loop continues from the command byte. For node 5 and data
                    // 25 01 the first label reads "From Id:005 - 0x25, 0x01", while the second
                    // label gets each byte after the class as a character.
                    labelCmdClassRxed.Text = "From Id:" + source.ToString("000", CultureInfo.CurrentCulture) + " - 0x" + data[i++].ToString("X", CultureInfo.CurrentCulture).PadLeft(2, '0');
                    labelSerialRxed.Text = "Response: ";  
                    for (; i < data.Length; i++)
                    {
                        labelCmdClassRxed.Text += ", 0x" + data[i].ToString("X", CultureInfo.CurrentCulture).PadLeft(2, '0');                                                       
                        char ch = (char)data[i];                           
                        labelSerialRxed.Text += ch;
                    }

                    // For a class outside the enumeration, the hex text is replaced by three-digit
                    // decimal bytes. The two labels take data[0] and data[1] respectively before
                    // sharing bytes from index 2. So data 150,1,2 gives "Data = 150,002" on the
                    // first label and "Data = 001,002" on the second.
                    if (cmdClassUnknown)
                    {
                        i = 0;
                        labelCmdClassRxed.Text = "Data = " + data[i++].ToString("000", CultureInfo.CurrentCulture);
                        labelSerialRxed.Text = "Data = " + data[i++].ToString("000", CultureInfo.CurrentCulture);
                        for (; i < data.Length; i++)
                        {
                            labelCmdClassRxed.Text += "," + data[i].ToString("000", CultureInfo.CurrentCulture);
                            labelSerialRxed.Text += "," + data[i].ToString("000", CultureInfo.CurrentCulture);
                        }
                    } else
                    {
                        // For a known class, both labels get a tooltip with the class help text,
                        // the command name looked up from the class and command bytes, and the
                        // remaining payload from index 2 in hex.
                        ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass.ZWaveClass zwClass = CmdsCls._GetClass(data[0]);
                        i = 0;
                        string help = zwClass.cmdClassHelp + "," + CmdsCls._GetCmd(data[0], data[1]).cmdName + Environment.NewLine + "Payload:";
                        i = 2;
                        for (; i < data.Length; i++)
                        {
                            help += ", 0x" + data[i].ToString("X", CultureInfo.CurrentCulture).PadLeft(2, '0');
                        }
                        toolTip1.SetToolTip(labelCmdClassRxed, help);
                        toolTip1.SetToolTip(labelSerialRxed, help);
                    }
                }
                CmdSend = false;
            }

            // The frame type comes from the bits of the status byte selected by
            // ReceiveStatus.Types_Mask. A value matching none of the three types keeps "Unknown
            // frametype". The text is used only inside the status messages built below.
            string helptext = "Unknown frametype";
            ReceiveStatus rxStatus = (ReceiveStatus)status;
            if ((rxStatus & ReceiveStatus.Types_Mask) == ReceiveStatus.Types_SingleCast)
            {
                helptext = "singlecast";
            }
            else if ((rxStatus & ReceiveStatus.Types_Mask) == ReceiveStatus.Types_Broadcast)
            {
                helptext = "broadcast";
            }
            else if ((rxStatus & ReceiveStatus.Types_Mask) == ReceiveStatus.Types_Multicast)
            {
                helptext = "multicast";
            }

            try
            {
                // Branches that read data[2] and beyond rely on the catch at the end when a frame
                // is shorter; the catch reports the exception message on the status label.
                switch (cmdClass)
                {
                    // Any frame of the controller replication class tells the application layer
                    // that replication data was received, whatever its command.
                    case cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION:
                        applicationLayer.ZWaveReplicationReceiveComplete();
                        break;
                    case cmdClass.COMMAND_CLASS_BASIC:
                        switch ((cmdBasic.cmds)cmd)
                        {
                            case cmdBasic.cmds.BASIC_SET:
                            case cmdBasic.cmds.BASIC_REPORT:
                                // Only nodes known to the application layer are updated. The row
                                // whose text equals the node id in three digits gets the value
                                // byte data[2] in its third column. The status line then reads,
                                // for example, "Report (singlecast) received from 5 containing
                                // 255".
                                if (applicationLayer.IsNodePresent(source))
                                {
                                    foreach (ListViewItem item in listViewNodes.Items)
                                    {
                                        if (item.Text == source.ToString("000", CultureInfo.CurrentCulture))
                                        {
                                            byte value = data[2];
                                            item.SubItems[2].Text = value.ToString(CultureInfo.CurrentCulture);
                                            StringBuilder sb = new StringBuilder();
                                            sb.Append("Report (");
                                            sb.Append(helptext);
                                            sb.Append(") received from ");
                                            sb.Append(source);
                                            sb.Append(" containing ");
                                            sb.Append(value);
                                            ThreadSafe_labelStatusFieldText = sb.ToString();
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_ASSOCIATION:
                        switch ((cmdAssociation.cmds)cmd)
                        {
                            case cmdAssociation.cmds.ASSOCIATION_REPORT:
                                // An association report needs at least 5 bytes: data[2] is the
                                // group, data[3] sizes the node array, and node ids start at index
                                // 5. Copying stops at whichever ends first, so with data[3] = 3
                                // and only two ids present, the third entry stays 0.
                                if (data.Length < 5)
                                {
                                    break;
                                }
                                byte[] nodes = new byte[data[3]];
                                for (int n = 5; n < data.Length && (n - 5) < nodes.Length; n++)
                                {
                                    nodes[n - 5] = data[n];
                                }
                                // The group's nodes are stored in associationTable before the view
                                // for that node and group is redrawn, so the view shows the new
                                // list.
                                associationTable.AddGroup(source, data[2], nodes);
                                AssociationViewShowNodes(source, data[2]);
                                break;
                            case cmdAssociation.cmds.ASSOCIATION_GROUPINGS_REPORT:
                                // data[2] is stored as the node's grouping count, and the group
                                // list for the node is then redrawn from it.
                                associationTable.SetGroupings(source, data[2]);
                                AssociationViewShowGroups(source);
                                break;

                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_SERIAL:
                        switch ((cmdSerial.cmds)cmd)
                        {
                            case cmdSerial.cmds.SERIAL_REPORT:
                                // Serial reports update the node row and status line as basic
                                // reports do. They then append the bytes from index 2 on, each
                                // cast to a character, as one line prefixed with ">" to the serial
                                // text box; for example 0x48 0x49 gives ">HI".
                                if (applicationLayer.IsNodePresent(source))
                                {
                                    foreach (ListViewItem item in listViewNodes.Items)
                                    {
                                        if (item.Text == source.ToString("000", CultureInfo.CurrentCulture))
                                        {
                                            byte value = data[2];
                                            item.SubItems[2].Text = value.ToString(CultureInfo.CurrentCulture);
                                            StringBuilder sb = new StringBuilder();
                                            sb.Append("Report (");
                                            sb.Append(helptext);
                                            sb.Append(") received from ");
                                            sb.Append(source);
                                            sb.Append(" containing ");
                                            sb.Append(value);
                                            ThreadSafe_labelStatusFieldText = sb.ToString();
                                            string line = "";
                                            for (int i = 2; i < data.Length; i++)
                                            {
                                                char ch = (char)data[i];
                                                line += ch;
                                            }
                                            this.richTextBoxSerialRxed.AppendText(">" + line + "\n");
                                            // HideSelection is turned off and the caret is moved
                                            // to the end, so the box scrolls to the newest line
                                            // even when it lacks focus.
                                            this.richTextBoxSerialRxed.HideSelection = false;
                                            int endPos = this.richTextBoxSerialRxed.Text.Length;
                                            this.richTextBoxSerialRxed.Select(endPos, 0);
                                            this.richTextBoxSerialRxed.ScrollToCaret();
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_FIRMWARE_UPDATE_MD:
                        switch ((cmdFirmwareMetaData.cmds)cmd)
                        {
                            case cmdFirmwareMetaData.cmds.FIRMWARE_MD_REPORT:
                                // Each firmware update command is passed on only when it has the
                                // minimum length checked here, and shorter frames are dropped
                                // without a message. Only the Get handler also receives the source
                                // node.
                                if (data.Length >= 8)
                                {
                                    firmwareMetadataReceived(data);
                                }
                                break;
                            case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_REQUEST_REPORT:
                                if (data.Length >= 3)
                                {
                                    firmwareUpdateRequestReportReceived(data);
                                }
                                break;
                            case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_GET:
                                if (data.Length >= 5)
                                {
                                    firmwareUpdateGetReceived(source, data);
                                }
                                break;
                            case cmdFirmwareMetaData.cmds.FIRMWARE_UPDATE_MD_STATUS_REPORT:
                                if (data.Length >= 3)
                                {
                                    firmwareUpdateStatusReceived(data);
                                }
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_CLOCK:
                        switch ((cmdClock.cmds)cmd)
                        {
                            case cmdClock.cmds.CLOCK_GET:
                                // A clock Get is answered through setClock for the requesting
                                // node, with isEmbedded passed through.
                                setClock(source, true, isEmbedded);
                                break;
                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_MULTI_CMD:
                        switch ((cmdMultiCmd.cmds)cmd)
                        {
                            case cmdMultiCmd.cmds.MULTI_CMD_ENCAP:
                                // Layout: data[2] is the command count, then each command is a
                                // length byte followed by that many bytes.
                                if (data.Length < 3)
                                {
                                    break;
                                }
                                int numberOfCommands = data[2];
                                int byteCounter = 3;
                                // A count of 0 means parse until the bytes run out. Parsing stops
                                // early at a zero length or at a length larger than what remains,
                                // so a count above the real number ends the loop. Example: bytes
                                // from index 2 of 02 02 20 02 03 25 01 FF yield the commands 20 02
                                // and 25 01 FF.
                                for (int i = 0; numberOfCommands == 0 || i < numberOfCommands; i++)
                                {
                                    // Check if we have room for another command
                                    if (byteCounter >= data.Length)
                                        break;

                                    int commandLength = data[byteCounter++];
                                    if (commandLength == 0 || commandLength > data.Length - byteCounter)
                                        break;
                                    byte[] commandData = new byte[commandLength];

                                    System.Array.Copy(data, byteCounter, commandData, 0, commandLength);
                                    byteCounter += commandLength;

                                    // Handle the embedded packet:
                                    cmdClass commandCmdClass = cmdClass.COMMAND_CLASS_NON_INTEROPERABLE;
                                    bool commandCmdClassUnknown = false;
                                    byte command = 0;

                                    // Unlike the outer path there is no Enum.IsDefined check, so
                                    // commandCmdClassUnknown stays false even for an undefined
                                    // class.
                                    try
                                    {
                                        commandCmdClass = (cmdClass)commandData[0];
                                    }
                                    catch
                                    {
                                        commandCmdClassUnknown = true;
                                    }
                                    if (commandData.Length > 1)
                                    {
                                        command = commandData[1];
                                    }

                                    // Each contained command goes through the full HandlePacket
                                    // with the outer source and status and isEmbedded true. That
                                    // includes the CmdSend display and the EnableButtons call at
                                    // the end.
                                    HandlePacket(commandCmdClass, commandCmdClassUnknown, source, status, command, commandData, true);
                                }
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL:
                        {
                            // sensor multilevel report
                            if ((cmdSensorMultilevel.cmds)cmd == cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_REPORT)
                            {
                                // More than four bytes are needed before the type and the packed
                                // precision/scale/size byte are read. Only power readings on scale
                                // 0 are shown, and a size other than 1, 2 or 4 leaves the value at
                                // 0.
                                if (data.Length > 4)
                                {
                                    int sensorType = data[2];
                                    // power sensor
                                    if (sensorType == (int)cmdSensorMultilevel.cmds.SENSOR_MULTILEVEL_TYPE_POWER)
                                    {
                                        // The top three bits are used
                                        // as the decimal count; e.g. 0x42 gives 2 decimals, scale
                                        // 0 and 2 bytes, so 0x04D2 (1234) shows as 12.34 W.
                                        uint precision = (uint)((data[3] & 0xe0) >> 5);
                                        uint scale = (uint)((data[3] & 0x18) >> 3);
                                        uint size = (uint)(data[3] & 0x07);

                                        // Watt scale is hard-coded as default
                                        if (scale == 0)
                                        {
                                            // Values are read as signed big-endian, so size 2 with
                                            // bytes FF 38 is -200 before the precision division.
                                            double watt = 0;
                                            // ReportTypes._1_BYTE_
                                            if (size == 0x01)
                                            {
                                                sbyte b = (sbyte)(data[4]);
                                                watt = b;
                                            }
                                            else if (size == 0x02)
                                            {
                                                // ReportTypes._2_BYTE_
                                                short s = (short)((data[4] << 8) | data[5]);
                                                watt = s;
                                            }
                                            else if (size == 0x04)
                                            {
                                                // ReportTypes._4_BYTE_
                                                int i = (data[4] << 24) | (data[5] << 16) | (data[6] << 8) | data[7];
                                                watt = i;
                                            }
                                            while (precision > 0)
                                            {
                                                watt /= 10;
                                                precision--;
                                            }

                                            // The computed watt value is passed to setWattMeter
                                            // both as the shown value and as its last argument.
                                            setWattMeter(source, watt, "Watt", watt);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_METER:
                        {
                            // Meter frames are decoded only while the meter tab is selected, and
                            // are otherwise ignored. EnableButtons is skipped for this class
                            // either way.
                            if (tabControl1.SelectedTab == tabPageMeter)
                            {
                                // Only electric meters on scale 0 are shown. The byte after the
                                // meter type packs precision in bits 7-5, scale in bits 4-3 and
                                // size in bits 2-0, as in the sensor branch.
                                if (data[2] == (int)cmdMeter.cmds.METER_TYPE_ELECTRIC)
                                {
                                    // V3
                                    uint precision = (uint)((data[3] & 0xe0) >> 5);
                                    uint scale = (uint)((data[3] & 0x18) >> 3);
                                    uint size = (uint)(data[3] & 0x07);

                                    if (scale == 0)
                                    {
                                        string unit = "kWh"; // default is electric meter kWh
                                        double kiloEnergyFactor = 1000;

                                        // A precision of 3 or more is read as Wh with 3 fewer
                                        // decimals and factor 1. Otherwise the unit is kWh and
                                        // setWattHours gets the value times 1000 as its last
                                        // argument. Example: byte 0x22 gives precision 1 and size
                                        // 2, and bytes 00 7B (123) show as 12.3 kWh with 12300
                                        // passed last. Byte 0x64 gives precision 3 and size 4, so
                                        // it becomes Wh with no decimals.
                                        if (precision >= 3)
                                        {
                                            unit = "Wh"; // default is electric meter Wh
                                            precision -= 3;
                                            kiloEnergyFactor = 1;
                                        }

                                        double value = 0;
                                        // ReportTypes._1_BYTE_
                                        if (size == 0x01)
                                        {
                                            sbyte b = (sbyte)(data[4]);
                                            value = b;
                                        }
                                        else if (size == 0x02)
                                        {
                                            // ReportTypes._2_BYTE_
                                            short s = (short)((data[4] << 8) | data[5]);
                                            value = s;
                                        }
                                        else if (size == 0x04)
                                        {
                                            // ReportTypes._4_BYTE_
                                            int i = (data[4] << 24) | (data[5] << 16) | (data[6] << 8) | data[7];
                                            value = i;
                                        }
                                        while (precision > 0)
                                        {
                                            value /= 10;
                                            precision--;
                                        }

                                        setWattHours(source, value, unit, value * kiloEnergyFactor);
                                    }
                                }
                            }
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_CLIMATE_CONTROL_SCHEDULE:
                        switch ((cmdClimateSchedule.cmds)cmd)
                        {
                            // Climate schedule Gets are answered through their handlers with
                            // isEmbedded passed on. A Schedule Get needs exactly 3 bytes and an
                            // override report exactly 4; any other length is ignored.
                            case cmdClimateSchedule.cmds.SCHEDULE_CHANGED_GET:
                                HandleClimateControlChangedGet(source, isEmbedded);
                                break;

                            case cmdClimateSchedule.cmds.SCHEDULE_OVERRIDE_GET:
                                HandleClimateControlOverrideGet(source, isEmbedded);
                                break;

                            case cmdClimateSchedule.cmds.SCHEDULE_GET:
                                // A Schedule Get should have a Weekday following
                                if (data.Length == 3)
                                {
                                    HandleClimateScheduleGet(source, isEmbedded, data[2]);
                                }
                                break;

                            case cmdClimateSchedule.cmds.SCHEDULE_OVERRIDE_REPORT:
                                if (data.Length == 4)
                                {
                                    HandleClimateControlOverrideReport(data);
                                }
                                break;

                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_MANUFACTURER_SPECIFIC:
                        switch ((cmdManufacturerSpecific.cmds)cmd)
                        {
                            case cmdManufacturerSpecific.cmds.MANUFACTURER_SPECIFIC_REPORT:
                                // A manufacturer specific report is passed on only when it has at
                                // least 8 bytes.
                                if (data.Length >= 8)
                                {
                                    manufacturerSpecificReceived(data);
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_WAKE_UP:
                        // Wake-up frames are handled only while buttonAbort or buttonAllOn is
                        // enabled; otherwise they are dropped.
                        if (buttonAbort.Enabled || buttonAllOn.Enabled)
                        {
                            switch ((cmdWakeUp.cmds)cmd)
                            {
                                case cmdWakeUp.cmds.WAKE_UP_NOTIFICATION:
                                    // Only used if the controller is set to real-time
                                    if (applicationLayer.IsRealTimeSystem)
                                    {
                                        // On a notification the labels show the node as awake
                                        // along with the current time. ExecuteCommand then sends
                                        // the commands queued for that node.
                                        ThreadSafe_labelStatusFieldText = String.Format(CultureInfo.CurrentCulture, "Node Id {0} Awake ", source);
                                        labelBatteryStatusField.Text = String.Format(CultureInfo.CurrentCulture, "Node Id {0} Awake ", source);
                                        labelLastWakeUpThermostat.Text = System.DateTime.Now.ToString("G");
                                        ExecuteCommand(source);
                                    }
                                    break;
                                case cmdWakeUp.cmds.WAKE_UP_INTERVAL_REPORT:
                                    // OK, here we get the current wakeup interval.
                                    uint wakeUpInterval;
                                    // The interval is a 24-bit big-endian count of seconds in
                                    // data[2..4]. For example 00 0E 10 is 3600 seconds, shown as
                                    // 60 minutes, with the next wake-up one hour from now. Integer
                                    // division rounds the minutes down. EndWakeUp then stops both
                                    // wake-up timers.
                                    byte i1 = data[2];
                                    byte i2 = data[3];
                                    byte i3 = data[4];
                                    uint sum = (((uint)i1) << 16) + (((uint)i2) << 8) + ((uint)i3);
                                    wakeUpInterval = sum / 60;
                                    labelWakeUpTimeField.Text = String.Format(CultureInfo.CurrentCulture, "for Node Id {0} is {1} minutes", source, wakeUpInterval);
                                    labelNextWakeUpThermostat.Text = System.DateTime.Now.AddSeconds(sum).ToString("G");
                                    this.EndWakeUp(source);
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    case cmdClass.COMMAND_CLASS_BATTERY:
                        if ((cmdBattery.cmds)cmd == cmdBattery.cmds.BATTERY_REPORT)
                        {
                            if (data.Length == 3)
                            {
                                // Only a battery report of exactly 3 bytes is used, and only
                                // data[2] is passed to HandleBatteryReport.
                                HandleBatteryReport(data[2]);
                            }
                        }
                        break;
                    default:
                        // Version frames also reach this branch but are skipped; their display is
                        // the CmdSend block above. Other classes are listed with their bytes
                        // appended as decimal numbers without separators, so bytes 1 and 23 read
                        // as "123".
                        if (cmdClass != cmdClass.COMMAND_CLASS_VERSION)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("Unknown (");
                            sb.Append(helptext);
                            sb.Append(") received from ");
                            sb.Append(source);
                            sb.Append(" containing ");
                            for (int i = 0; i < data.Length; i++)
                            {
                                sb.Append(data[i]);
                            }
                            ThreadSafe_labelStatusFieldText = sb.ToString();
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                ThreadSafe_labelStatusFieldText = "Invalid data received: " + e.Message;
            }
            // Buttons are re-enabled after every frame, even one whose dispatch threw, except for
            // sensor multilevel and meter frames, which leave the button state unchanged.
            if (cmdClass != cmdClass.COMMAND_CLASS_SENSOR_MULTILEVEL &&
                cmdClass != cmdClass.COMMAND_CLASS_METER)
            {
                EnableButtons(true, false);
            }
        }

        /// <summary>
        /// Convert.ToByte of a null item returns 0, so no selection in either list acts like id 0.
        /// Node 0 leaves everything untouched, and group 0 disables adding an association.
        /// Otherwise the button is enabled and the group's nodes are shown.
        /// </summary>
        private void listBoxAssociationGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte selectedNode = Convert.ToByte(listBoxAssocSup.SelectedItem, CultureInfo.CurrentCulture);
            byte selectedGroup = Convert.ToByte(listBoxAssociationGroups.SelectedItem, CultureInfo.CurrentCulture);
            if (selectedNode == 0)
            {
                return;
            }
            if (selectedGroup == 0)
            {
                buttonAddAssociation.Enabled = false;
                return;
            }
            else
            {
                buttonAddAssociation.Enabled = true;
            }
             AssociationViewShowNodes(selectedNode, selectedGroup);
        }

        /// <summary>
        /// Sets the SUC/SIS radio buttons to match a value without running
        /// select_SIS_CheckedChanged. The handler is detached first and re-attached last, and
        /// LastChanged is set to the value in between. Values other than the two SUC function
        /// constants select None.
        /// </summary>
        private void UpdateSISChecked(int changed)
        {
            select_None.CheckedChanged -= new EventHandler(select_SIS_CheckedChanged);
            select_SUC.CheckedChanged -= new EventHandler(select_SIS_CheckedChanged);
            select_SIS.CheckedChanged -= new EventHandler(select_SIS_CheckedChanged);

            select_SUC.Checked = false;
            select_SIS.Checked = false;
            select_None.Checked = false;
            switch (changed)
            {
                case ZW_SUC_FUNC_BASIC_SUC:
                    select_SUC.Checked = true;
                    break;
                case ZW_SUC_FUNC_NODEID_SERVER:
                    select_SIS.Checked = true;
                    break;
                case NODE_BROADCAST:
                    select_None.Checked = true;
                    break;
                default:
                    select_None.Checked = true;
                    break;
            }
            this.LastChanged = changed;

            select_None.CheckedChanged += new EventHandler(select_SIS_CheckedChanged);
            select_SUC.CheckedChanged += new EventHandler(select_SIS_CheckedChanged);
            select_SIS.CheckedChanged += new EventHandler(select_SIS_CheckedChanged);
        }
        /// <summary>
        /// Maps the radio state to a code: 1 for SIS, 0 for SUC, NODE_BROADCAST for None. The
        /// chosen SUC function is stored in select_SUC_or_SIS. When the code differs from
        /// LastChanged it is only recorded and the status is cleared. The controller is changed
        /// only when the same code is seen on the next call.
        /// </summary>
        private void select_SIS_CheckedChanged(object sender, EventArgs e)
        {
            int changed = -1;
            if (select_SIS.Checked)
            {
                select_SUC_or_SIS = ZW_SUC_FUNC_NODEID_SERVER;
                changed = 1;
            }
            else if (select_SUC.Checked)
            {
                select_SUC_or_SIS = ZW_SUC_FUNC_BASIC_SUC;
                changed = 0;
            }
            else
            {
                changed = NODE_BROADCAST;
            }
            if (LastChanged != changed)
            {
                ThreadSafe_labelStatusFieldText = "";
                LastChanged = changed;
                return;
            }

            if (changed != NODE_BROADCAST)
            {
                // A failed enable is reported and the method returns before the success text, so
                // the label shows one outcome only.
                bool isEnabled = applicationLayer.ZWaveEnableSuc(true, select_SUC_or_SIS);

                if (!isEnabled)
                {
                    if (select_SIS.Checked)
                    {
                        ThreadSafe_labelStatusFieldText = "Could not enable SIS Assignment";
                    }
                    else
                    {
                        ThreadSafe_labelStatusFieldText = "Could not enable SUC Assignment";
                    }
                    return;
                }
                if (select_SIS.Checked)
                {
                    ThreadSafe_labelStatusFieldText = "SIS Assignment Enabled";
                }
                else
                {
                    ThreadSafe_labelStatusFieldText = "SUC Assignment Enabled";
                }
            }
            else
            {
                // Disabling passes the last SUC or SIS choice, because selecting None leaves
                // select_SUC_or_SIS unchanged.
                bool ok = applicationLayer.ZWaveEnableSuc(false, select_SUC_or_SIS);

                if (ok)
                {
                    ThreadSafe_labelStatusFieldText = "SUC/SIS Assignment Disabled";
                }
                else
                {
                    ThreadSafe_labelStatusFieldText = "Could not Disable SUC/SIS Assignment";
                }
            }
        }

        private void checkBoxDebug_CheckedChanged(object sender, EventArgs e)
        {
            // Turns library debug logging on or off to match the check box.
            ZWaveLogging.EnableDebug(checkBoxDebug.Checked);
        }
   
        public void ShowNoOfQueues()
        {
            // Shows cmdInQueue, the number of queued commands across all nodes, which AddCommand
            // raises and ExecuteCommand lowers per command taken.
            NumberOfNodesQueued.Text = (cmdInQueue).ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Appends a command to the queue for node key, creating the queue on first use, and counts
        /// it in cmdInQueue. In this code the commands stay queued until ExecuteCommand runs for
        /// that node on its wake-up notification.
        /// </summary>
        private void AddCommand(byte key, CommandClass command)
        {
            Queue q = null;
            if (_framesToSend.Contains(key))
            {
                q = (Queue)_framesToSend[key];
            }
            else
            {
                q = new Queue();
            }
            q.Enqueue(command);
            _framesToSend[key] = q;
            cmdInQueue++;
            ShowNoOfQueues();
        }

        /// <summary>
        /// Sends everything queued for node key, then asks the node for its wake-up interval. The
        /// queue is emptied but stays in _framesToSend. MultiCmdFrame collects SEND_DATA_MULTI
        /// payloads through sendOrAddToMultiCmd, and each call returns the frame to keep building
        /// on.
        /// </summary>
        private void ExecuteCommand(byte key)
        {
          
            Queue q = null;

            if (_framesToSend.Contains(key))
            {
                q = (Queue)_framesToSend[key];
            }
            byte[] MultiCmdFrame = null;

            if (q != null)
            {
                /*
                 * Sort the frames (if any)
                 * We need the queue to be ordered by how the frames are sent, e.g. first Cmd Class protocol commands (Association),
                 * and send these first and after this the other commands.
                 */
                if (applicationLayer.IsNodePresent(key) && !applicationLayer.GetNode(key).IsNodeListening())
                {
                    Queue sorted = new Queue();
                    
                    // For MultiCMD, don't send them yet, but add them to a queue for all packets and
                    // send them all in one packet at the very end
                    while (q.Count != 0)
                    {
                        CommandClass cmdClass = (CommandClass)q.Dequeue();
                        DataFrame.CommandType cmd = cmdClass.Cmd;
                        switch (cmd)
                        {
                            case DataFrame.CommandType.SEND_DATA_MULTI:
                                cmdInQueue--;
                                ShowNoOfQueues();
                                MultiCmdFrame = sendOrAddToMultiCmd(key, MultiCmdFrame, cmdClass.Data);
                                break;

                            default:
                                // Just re-queue
                                sorted.Enqueue(cmdClass);
                                break;
                        }
                    }
                    q = sorted;
                }

                // Each remaining command is counted out and dispatched by its type. Radio
                // operations restart SetTimer's 5-second timer, while association changes run
                // through local methods without it.
                while (q.Count != 0)
                {
                    CommandClass cmdClass = (CommandClass)q.Dequeue();
                    cmdInQueue--;
                    ShowNoOfQueues();
                    
                    DataFrame.CommandType cmd = cmdClass.Cmd;
                    switch (cmd)
                    {
                        case DataFrame.CommandType.SEND_DATA:
                            applicationLayer.ZWaveSendData(key, cmdClass.Data, TXOption.ACK | TXOption.AUTO_ROUTE);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.ASSIGN_RETURN_ROUTE:
                            applicationLayer.ZWaveAssignReturnRoute(key, cmdClass.Data[0]);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.DELETE_RETURN_ROUTE:
                            applicationLayer.ZWaveDeleteReturnRoute(key);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.CmdTypeAssignSUCRoute:
                            applicationLayer.ZWaveAssignSucReturnRoute(key);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.REQUEST_NODE_INFO:
                            applicationLayer.ZWaveRequestNodeInfo(key);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.SEND_DATA_MULTI:
                            // Setting CmdSend makes HandlePacket show the next received frame on
                            // the received-data labels.
                            CmdSend = true;
                            MultiCmdFrame = sendOrAddToMultiCmd(key, MultiCmdFrame, cmdClass.Data);
                            SetTimer();
                            break;
                        case DataFrame.CommandType.REMOVE_ASSOCIATION:
                            RemoveAssociation(cmdClass.Data[0], cmdClass.Data[1]);
                            break;
                        case DataFrame.CommandType.SET_ASSOCIATION:
                            // Data is [tx status, node, group, targets...]; the targets are copied.
                            if (cmdClass.Data.Length >= 4)
                            {
                                // For Data [s, 5, 1, 7, 9], targets 7 and 9 are passed with node 5
                                // and group 1. Fewer than 4 bytes means no target, and the command
                                // is skipped.
                                byte[] data = new byte[cmdClass.Data.Length - 3];
                                int cnt = 0;
                                for (int i = 3; i < cmdClass.Data.Length; i++)
                                {
                                    data[cnt] = cmdClass.Data[i];
                                    cnt++;
                                }
                                CreateAssociation((TXStatus)cmdClass.Data[0], cmdClass.Data[1], cmdClass.Data[2], data);
                            }
                            break;
                        default:
                            break;
                    }

                }
            }

            // wakeUpTimer fires GetTimer once after TIME_GET_REPORT, with the node id as state.
            // Any earlier timer is disposed first, so only one is pending.
            if (wakeUpTimer != null)
            {
                wakeUpTimer.Dispose();
            }
            wakeUpTimer = new System.Threading.Timer(GetTimer, key, TIME_GET_REPORT, System.Threading.Timeout.Infinite);

            // If the node is present, do sendData to get the first Wakeup interval
            if (applicationLayer.IsNodePresent(key))
            {
                const uint interval = 60; // hard-coded for now
                uint first = (interval >> 16) & 0xFF;
                uint second = (interval >> 8) & 0xFF;
                uint third = interval & 0xFF;

                Convert.ToByte(first);
                Convert.ToByte(second);
                Convert.ToByte(third);
                // Wake Up Get and No More Information are appended last to the combined frame,
                // which is then sent with ACK and auto-route.
                MultiCmdFrame = sendOrAddToMultiCmd(key, MultiCmdFrame, ZW_class.ZW_WakeUpGetFrame());
                MultiCmdFrame = sendOrAddToMultiCmd(key, MultiCmdFrame, ZW_class.ZW_WakeUpNoMoreFrame());

                applicationLayer.ZWaveSendData(key, MultiCmdFrame, TXOption.ACK | TXOption.AUTO_ROUTE);
            }

            // Replacing the timer after the send restarts the TIME_GET_REPORT countdown from this
            // point.
            if (wakeUpTimer != null)
            {
                wakeUpTimer.Dispose();
            }
            wakeUpTimer = new System.Threading.Timer(GetTimer, key, TIME_GET_REPORT, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Ends the wake-up cycle for a node by disposing wakeUpTimer and onWakeUpTimer. It is
        /// called when the interval report arrives or when GetTimer fires. The fields keep the
        /// disposed objects, and Timer.Dispose may be called again without error, so the second
        /// check is harmless.
        /// </summary>
        private void EndWakeUp(byte nid)
        {
            if (wakeUpTimer != null)
            {
                wakeUpTimer.Dispose();
            }
            if (applicationLayer.IsNodePresent(nid))
            {
                // If we are done
            }
            if (wakeUpTimer != null)
            {
                wakeUpTimer.Dispose();
            }

            if (onWakeUpTimer != null)
            {
                onWakeUpTimer.Dispose();
            }

        }

        /// <summary>
        /// Restarts onWakeUpTimer as a one-shot timer of 5000 ms. Its state value is handed to
        /// OnWakeUpCompleteTimer, which does not read it.
        /// </summary>
        private void SetTimer()
        {
            if (onWakeUpTimer != null)
            {
                onWakeUpTimer.Dispose();
            }
            TXStatus status = TXStatus.CompleteFail; // Get a meaningfull initial value
            onWakeUpTimer = new System.Threading.Timer(OnWakeUpCompleteTimer, status, 5000, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Runs on a thread-pool thread when onWakeUpTimer expires, and does nothing but dispose
        /// that timer.
        /// </summary>
        private void OnWakeUpCompleteTimer(object state)
        {
            try
            {
                if (onWakeUpTimer != null)
                {
                    onWakeUpTimer.Dispose();
                }
            }
            catch (System.TimeoutException)
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after TIME_GET_REPORT. state is the boxed byte node id from
        /// ExecuteCommand, so the unboxing cast to byte matches. EndWakeUp is therefore called off
        /// the UI thread.
        /// </summary>
        private void GetTimer(Object state)
        {
            if (wakeUpTimer != null)
            {
                wakeUpTimer.Dispose();
            }
            EndWakeUp((byte)state);
        }

    }
}
