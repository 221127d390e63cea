/*
 * Connects the Windows Forms controller window to a Z-Wave module on a serial port and keeps the
 * window in step with the network. Main reads the port and baud rate from the command line.
 * Form1_Load then fills the port menu from the registry, hooks the application layer's events and
 * calls Setup. Setup calls Open, which tries the saved port and then each listed port through
 * FindLibrary, and afterwards loads controller data and the node list. Add, remove and update
 * events may arrive off the UI thread, so each handler re-invokes itself on the form's thread
 * before touching controls, and status text goes through an Invoke-aware property. portName,
 * baudRate, closePort, SUC, controllerNode, nodes and SupportedClasses are shared by these steps.
 */
namespace ZWavePCController
{
    #region Using Directives
    using System;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Collections;
    using System.Text;
    using System.Resources;
    using System.Reflection;
    using System.Security;
    using System.Security.Permissions;
    using System.Threading;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Diagnostics;
    using Microsoft.Win32;
    using Pridevex.ZWave;
    using Pridevex.ZWave.Communication;
    using Pridevex.ZCmdClass;

    #endregion

    public partial class Form1 : Form
    {
        #region Main()

        /// 
        /// The main entry point for the application.
        /// 
        [System.STAThread]
        static void Main(string[] args)
        {
            // Style Manager is new in v2.0 of .NET. So should be fine todo this
            // in the base application.
            Application.EnableVisualStyles();

            // Parse the command args, looking for the port and baudrate.
            for (int i = 0; i < args.Length; i++)
            {
                // Each argument is split on '=', so "port=COM3" gives the name "port" and the
                // value "COM3". Only the name is lowered for the case-insensitive match; the value
                // is kept as typed. Arguments with any other name are ignored.
                string[] splitArgs = args[i].Split('=');
                if (splitArgs[0].ToLower(CultureInfo.CurrentCulture).CompareTo("port") == 0)
                    portName = splitArgs[1];       		    // this is the port to open
                if (splitArgs[0].ToLower(CultureInfo.CurrentCulture).CompareTo("baudrate") == 0)
                    baudRate = splitArgs[1];	            // the baud rate
            }
            // portName and baudRate are set before the form exists, so the first Setup run from
            // Form1_Load connects with them.
            Form1 myForm1 = new Form1();
            Application.Run(myForm1);
        }
        #endregion

        #region Form1_Load & Closing
        // Build the main menu.
        private void Form1_Load(object sender, EventArgs e)
        {
            // Any failure while building menus, hooking events or connecting shows a message box
            // and is rethrown to the caller of the Load event.
            try
            {

                // Try and find our last used port, check it's the one selected in the menu.
                // Get a list of installed serial ports.
                portNames = GetPortNames();

                // When no port was saved, the empty string matches no listed port, so no port menu
                // item starts checked.
                string nameInRegistry = "";
                if (OurKey.GetValue(RegEntries.COMPORT.ToString()) != null)
                    nameInRegistry = (string)OurKey.GetValue(RegEntries.COMPORT.ToString());

                foreach (string name in portNames)
                {
                    // Add port to menu.
                    MenuItem itemPort = new MenuItem(name);

                    // The match ignores case, so a saved "com3" checks the item "COM3".
                    if (String.Compare(name, nameInRegistry, true) == 0)
                        itemPort.Checked = true;
                    else
                        itemPort.Checked = false;

                    // All port items share one handler, which finds the chosen port from the
                    // clicked item's text.
                    itemPort.Click += new System.EventHandler(this.menuPortSelected_Click);
                    this.menuPort.MenuItems.Add(itemPort);
                }

                // Build Serial port menu (for serialapi serial port demux)
                buildSerialPortMenu();

                // Set event handler delegates
                applicationLayer = new ApplicationLayer();
                // The handlers are attached before Setup, so events raised while connecting and
                // loading nodes already reach the form.
                applicationLayer.ApplicationCommandEvent += new System.EventHandler<ApplicationCommandEventArgs>(this.ApplicationCommandEvent);
                applicationLayer.UnknownCommandEvent += new System.EventHandler<UnknownCommandEventArgs>(this.UnknownCommandEvent);
                applicationLayer.AddNodeEvent += new System.EventHandler<AddNodeEventArgs>(this.AddNodeEvent);
                applicationLayer.RemoveNodeEvent += new System.EventHandler<RemoveNodeEventArgs>(this.RemoveNodeEvent);
                applicationLayer.RequestNodeInfoEvent += new System.EventHandler<RequestNodeInfoEventArgs>(this.RequestNodeInfoEvent);
                applicationLayer.UpdateEvent += new System.EventHandler<UpdateEventArgs>(this.UpdateEvent);
                applicationLayer.NodeFailedEvent += new System.EventHandler<NodeFailedEventArgs>(this.NodeFailed);

                // Setup must come after applicationLayer is created, because Open and FindLibrary
                // open and close the connection through it.
                Setup();
            }
            catch
            {
                // The message is shown first and the exception is then rethrown unchanged.
                MessageBox.Show("Failed to load ZWave");
                throw;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        #region Menu Events
        /// <summary>
        /// Swaps the visible tab set between the advanced and simple page lists, and shows the
        /// debug checkbox and service port menu only in advanced mode.
        /// </summary>
        private void showAdvanced(bool advanced)
        {
            // Indicate in the menu whether we are using the advanced tabs or not
            menuAdvanced.Checked = advanced;

            // Work out which tab collection to display
            ArrayList TB = (advanced) ? advancedTabs : simpleTabs;

            // remove all tabs; the focus goes to the tab control first, so that no removed page
            // holds it while the pages go
            this.tabControl1.Select();
            // Every page is removed before the chosen set is added, so pages from the other set
            // never stay behind.
            this.tabControl1.TabPages.Clear();

            foreach (TabPage tb in TB)
                this.tabControl1.TabPages.Add(tb);

            checkBoxDebug.Visible = advanced;
            menuServicePort.Visible = advanced;
        }

        private void menuAdvanced_Click(object sender, EventArgs e)
        {
            // The current check state decides the new mode, so each click flips between advanced
            // and simple.
            showAdvanced(!menuAdvanced.Checked);
        }

        private void aboutLinkJalsarix_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each about link opens whatever its LinkData holds through the shell; the three link
            // handlers work the same way.
            Process.Start(e.Link.LinkData.ToString());
        }

        private void aboutLinkZwave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(e.Link.LinkData.ToString());
        }

        private void aboutLinkPridevex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Clears every check mark so that only the clicked port ends up checked.
        /// </summary>
        private void menuPortSelected_Click(object sender, EventArgs e)
        {
            foreach (MenuItem itemPort in menuPort.MenuItems)
                itemPort.Checked = false;

            MenuItem selMenuItem = (MenuItem)sender;
            // closePort makes Open close the current connection before it connects to the new
            // port.
            closePort = true;
            selMenuItem.Checked = true;
            portName = selMenuItem.Text;
            // The choice is saved in the registry, so the next start and Open's fallback search
            // both try this port first.
            OurKey.SetValue(RegEntries.COMPORT.ToString(), portName);
            Setup();
        }

        private void menuServicePortSelected_Click(object sender, EventArgs e)
        {
            MenuItem selMenuItem = (MenuItem)sender;
            // The clicked item's text is the port name handed to the service port logic.
            serialServicePortSelected(selMenuItem.Text);
        }
        #endregion

        #region Get Com port name on startup
        /// <summary>
        /// Returns the serial port names found as the data of every value under the SERIALCOMM
        /// device map, for example "COM1". It returns an empty array when that key is absent and
        /// never returns null.
        /// </summary>
        public string[] GetPortNames()
        {
            RegistryKey rk = null;
            RegistryKey rks = null;
            string[] names = null;

            RegistryPermission rp = new RegistryPermission(RegistryPermissionAccess.Read,
                "HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\SERIALCOMM");
            // The read permission is asserted only for this registry path and is reverted in the
            // finally block, even when reading throws.
            rp.Assert();
            try
            {
                rk = Registry.LocalMachine;
                rks = rk.OpenSubKey("HARDWARE\\DEVICEMAP\\SERIALCOMM", false);

                if (rks != null)
                {
                    String[] valueNames = rks.GetValueNames();
                    // The result has one slot per registry value, in the order GetValueNames gives
                    // them, which is the order Open later tries ports in.
                    names = new String[valueNames.Length];
                    for (int i = 0; i < valueNames.Length; i++)
                        names[i] = (String)rks.GetValue(valueNames[i]);
                }
            }
            finally
            {
                // Both keys are closed here, so they are released even when reading a value fails.
                if (rk != null)
                    rk.Close();
                if (rks != null)
                    rks.Close();
                CodeAccessPermission.RevertAssert();
            }

            // An unreadable key leaves names null, and it becomes an empty array so callers can
            // loop over it safely.
            if (names == null)
                names = new String[0];

            return (names);
        }
        #endregion

        #region Setup
        /// <summary>
        /// Buttons stay disabled while connecting and are enabled again at the end, whether the
        /// module was found, failed or threw.
        /// </summary>
        private void Setup()
        {
            EnableButtons(false, false);
            if (Open())
            {
                try
                {
                    // Get all nodes, the controller should already be set up.
                    nodes = applicationLayer.EnumerateNodes();
                    InsertAboutInformation();
                    SupportedClasses = new CmdClassStorage();

                    // When verification fails, the user picks between resetting the module to
                    // defaults, which also resets the SUC flag and clears stored command class
                    // data, and exiting the application.
                    if (!VerifyNodeInfo())
                    {
                        if (System.Windows.Forms.MessageBox.Show("Unable to Verify NodeInfo on module" + Environment.NewLine + "Do you wish to reset module", "Error Verify module", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Node information is written before the default reset, giving a
                            // static PC controller type with controller replication as the only
                            // listed command class.
                            applicationLayer.ZWaveSetNodeInformation(1, (byte)GenericType.GENERIC_TYPE_STATIC_CONTROLLER, (byte)StaticController.SPECIFIC_TYPE_PC_CONTROLLER, new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION });
                            ThreadSafe_labelStatusFieldText = "Resetting device";
                            applicationLayer.ZWaveSetDefault();
                            UpdateSucSisFlag();
                            SupportedClasses.ClearEEPROMData();
                        }
                        else
                        {
                            notifyIcon.Visible = false;
                            Application.Exit();
                        }
                    }
                    // The same node information is written on every successful setup, whether or
                    // not a reset took place, before the data is loaded.
                    applicationLayer.ZWaveSetNodeInformation(1, (byte)GenericType.GENERIC_TYPE_STATIC_CONTROLLER, (byte)StaticController.SPECIFIC_TYPE_PC_CONTROLLER, new byte[] { (byte)cmdClass.COMMAND_CLASS_CONTROLLER_REPLICATION });
                    // LoadData refills every node list and the controller labels from the module.
                    LoadData("Nodes copied from Z-Wave module");

                    // Read from the program's own file, wherever the tool is started from.
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(typeof(Form1).Assembly.Location);

                    // The title shows major.minor.build plus the port, for example "Version 4.1.2
                    // - COM3"; the about label shows the same version without the port.
                    this.Text = string.Format("Z-Wave PC Controller, Version {0}.{1}.{2} - {3}",
                        myFileVersionInfo.FileMajorPart.ToString(CultureInfo.CurrentCulture),
                        myFileVersionInfo.FileMinorPart.ToString("0", CultureInfo.CurrentCulture),
                        myFileVersionInfo.FileBuildPart.ToString("0", CultureInfo.CurrentCulture), portName);

                    aboutVersionLabel.Text = string.Format("Z-Wave PC Controller, Version {0}.{1}.{2}",
                        myFileVersionInfo.FileMajorPart.ToString(CultureInfo.CurrentCulture),
                        myFileVersionInfo.FileMinorPart.ToString("0", CultureInfo.CurrentCulture),
                        myFileVersionInfo.FileBuildPart.ToString("0", CultureInfo.CurrentCulture));

                    SetupCommandos();

                    ThreadSafe_labelStatusFieldText = "ZWave successfully loaded";
                }
                catch (Exception)
                {
                    // Any exception after the port opened is reported as no module on the selected
                    // port, and setup goes on to re-enable the buttons.
                    ThreadSafe_labelStatusFieldText = "No Z-Wave Module on selected port";
                }

            }
            else
            {

                // Open returned false, so no port with an accepted library was found.
                ThreadSafe_labelStatusFieldText = "Could not load ZWave";
            }

            EnableButtons(true, false);
        }

        /// <summary>
        /// Clears portName when it is not among the ports read at load. The match ignores case, so
        /// "com3" is kept when "COM3" is listed, while "COM5" becomes null when only "COM3" is
        /// listed.
        /// </summary>
        private void checkPortName()
        {
            // If we have a saved port name, then check it's one of the ones we can see.
            if (portName != null)
            {
                bool foundone = false;
                foreach (string name in portNames)
                {
                    if (name.ToLower().Equals(portName.ToLower()))
                    {
                        foundone = true;
                        break;
                    }
                }
                if (!foundone)
                    portName = null;
            }
        }

        /// <summary>
        /// Connects to a module and returns whether an accepted library answered. A port that is
        /// still listed is tried directly. Otherwise the saved registry port is tried first, and
        /// then each listed port in turn. On success the port menu check, the registry entry and
        /// the service port menu are all brought in line with the port that worked.
        /// </summary>
        private bool Open()
        {
            // Closing first frees the connection when the user picked a new port from the menu;
            // the flag is then reset so later calls don't close again.
            if (closePort)
            {
                applicationLayer.Close();
                closePort = false;
            }

            checkPortName();
            if (portName == null)
            {
                // Go for each until we find one that works.
                bool found = false;
                // The saved port is re-checked against the listed ports before it is used, so a
                // port that has disappeared is skipped.
                if (OurKey.GetValue(RegEntries.COMPORT.ToString()) != null)
                {
                    portName = (string)OurKey.GetValue(RegEntries.COMPORT.ToString());
                    checkPortName();
                    if (portName != null)
                    {
                        found = FindLibrary();
                        if (found)
                        {
                            // Only the item whose text equals the working port is checked; this
                            // comparison is case-sensitive, unlike checkPortName.
                            foreach (MenuItem menuItem in menuPort.MenuItems)
                            {
                                if (menuItem.Text == portName)
                                    menuItem.Checked = true;
                                else
                                    menuItem.Checked = false;
                            }
                            OurKey.SetValue(RegEntries.COMPORT.ToString(), portName);
                            // The working port is disabled in the service port menu, so the
                            // service port cannot be set to the port already in use.
                            foreach (MenuItem menuItem in menuServicePort.MenuItems)
                            {
                                if (menuItem.Text == portName)
                                    menuItem.Enabled = false;
                                else
                                    menuItem.Enabled = true;
                            }
                        }
                    }
                }
                if (!found)
                {
                    // Ports are tried in registry order, and the first one with an accepted
                    // library stops the loop. When none works, portName is left holding the last
                    // port tried.
                    foreach (string name in portNames)
                    {
                        portName = name;
                        found = FindLibrary();
                        if (found)
                        {
                            foreach (MenuItem menuItem in menuPort.MenuItems)
                            {
                                if (menuItem.Text == name)
                                    menuItem.Checked = true;
                                else
                                    menuItem.Checked = false;
                            }
                            OurKey.SetValue(RegEntries.COMPORT.ToString(), portName);

                            foreach (MenuItem menuItem in menuServicePort.MenuItems)
                            {
                                if (menuItem.Text == portName)
                                    menuItem.Enabled = false;
                                else
                                    menuItem.Enabled = true;
                            }
                            break;
                        }
                    }
                }
                // False here means neither the saved port nor any listed port answered with an
                // accepted library.
                return found;
            }
            return FindLibrary();
        }

        /// <summary>
        /// Opens the current port and asks the module for its library. Only a bridge or slave
        /// controller library is accepted; any other library closes the port and returns false.
        /// </summary>
        private bool FindLibrary()
        {
            bool nameOk = false;
            try
            {
                // nameOk is set only after the port opens, so open failures while scanning ports
                // stay silent, and only errors from a port that did open are shown.
                applicationLayer.Open("ZWaveRS232", PortStr());
                nameOk = true;
                applicationLayer.ZWaveVersion();

                // lib and ver are kept for InsertAboutInformation, which shows them on the about
                // page.
                lib = applicationLayer.LibraryType;
                ver = applicationLayer.LibraryVersion;

                if (lib == Library.CONTROLLER_BRIDGE || lib == Library.CONTROLLER_SLAVE)
                    return (true);

                applicationLayer.Close();
                return (false);
            }
            catch (Exception ex)
            {
                // The connection is closed on every failure, so the next port tried starts from a
                // closed layer.
                if (nameOk)
                    MessageBox.Show(ex.Message);
                applicationLayer.Close();
                return false;
            }
        }
        #endregion

        #region PortStr
        /*
         * port=\\.\COM1;baudrate=9600
         */
        private string PortStr(string portName)
        {
            // Builds the connection string for the RS232 driver, for example portName "COM3" and
            // baudRate "115200" give "port=\\.\COM3;baudrate=115200".
            StringBuilder portStringBuilder = new StringBuilder();
            portStringBuilder.Append("port=");
            portStringBuilder.Append(@"\\.\" + portName);
            portStringBuilder.Append(";baudrate=");
            portStringBuilder.Append(baudRate);
            return portStringBuilder.ToString();
        }


        private string PortStr()
        {
            // Uses the current portName field, so it must be set before FindLibrary calls this.
            return PortStr(portName);
        }
        #endregion

        #region SetControllerType
        /// <summary>
        /// Builds the controller role text from slaveController, SUC and controllerNode, which
        /// LoadControllerData fills first. A secondary controller gives "Secondary - ". When a node
        /// ID server is present, this controller gives "Primary - " if it is the SUC and "Inclusion
        /// - " if not. With no server it gives "Primary - ". When this controller is the SUC, " SIS
        /// " or " SUC " is added after that. While the network holds at most one node, the SIS
        /// check state is updated to match as well.
        /// </summary>
        public string SetControllerType()
        {
            // The controller's own node record is kept in ctrlNodeInfo for use elsewhere in the
            // form.
            ctrlNodeInfo = applicationLayer.GetNode(controllerNode);
            string CtrlType = "";

            if (slaveController)
            {
                CtrlType = "Secondary - ";
                if (applicationLayer.GetNodeCount <= 1)
                    UpdateSISChecked(NODE_BROADCAST);
            }
            else
                if (applicationLayer.NodeIdServerPresent)
            {
                // For example, a primary with a server present whose SUC equals its own id returns
                // "Primary -  SIS " from the two steps below.
                if (SUC == controllerNode)
                    CtrlType = "Primary - ";
                else
                {
                    CtrlType = "Inclusion - ";
                    if (applicationLayer.GetNodeCount <= 1)
                        UpdateSISChecked(NODE_BROADCAST);
                }
            }
            else
            {
                CtrlType = "Primary - ";
                if (applicationLayer.GetNodeCount <= 1)
                    UpdateSISChecked(NODE_BROADCAST);
            }

            if (SUC == controllerNode)
            {
                if (applicationLayer.NodeIdServerPresent)
                {
                    CtrlType += " SIS ";
                    if (applicationLayer.GetNodeCount <= 1)
                        UpdateSISChecked(ZW_SUC_FUNC_NODEID_SERVER);
                }
                else
                    if (applicationLayer.ControllerIsSuc)
                {
                    CtrlType += " SUC ";
                    if (applicationLayer.GetNodeCount <= 1)
                        UpdateSISChecked(ZW_SUC_FUNC_BASIC_SUC);
                }
            }

            return CtrlType;
        }
        #endregion

        #region UpdateEvent
        /// <summary>
        /// Handles module update notifications on the form thread: it reloads controller data,
        /// records a new SUC id, reloads everything for status 6, and then refreshes the node list.
        /// </summary>
        private void UpdateEvent(object sender, UpdateEventArgs e)
        {
            // A call from another thread re-invokes this handler on the form thread and returns,
            // so the rest always runs where the controls live.
            if (!formThread.Equals(Thread.CurrentThread))
            {
                this.Invoke(new EventHandler<UpdateEventArgs>(UpdateEvent), new object[] { this, e });
                return;
            }

            string ctrlType = LoadControllerData();


            // e.Id replaces the SUC read by LoadControllerData just above, so the label uses the
            // id from the event.
            if (e.Status == UPDATE_STATE_SUC_ID)
            {
                SUC = e.Id;
                // Both branches show this controller's own node id; "New" appears only when the
                // reported SUC is another node.
                if (SUC == controllerNode)
                    labelControllerField.Text = ctrlType + " NodeId " + controllerNode.ToString(CultureInfo.CurrentCulture);
                else
                    labelControllerField.Text = "New " + ctrlType + " NodeId " + controllerNode.ToString(CultureInfo.CurrentCulture);
            }
            // Status 6 triggers a full reload with the learn-mode text, and the node list is then
            // loaded a second time just below.
            if (e.Status == 6)
                LoadData("Learn mode Done");
            LoadNodesForController();
            EnableButtons(true, false);
        }

        /// <summary>
        /// Reads capabilities, supported serial commands, home id, node id and SUC id from the
        /// module, in that order, because SetControllerType depends on the values read first. It
        /// then updates the controller and home id labels and returns the role text.
        /// </summary>
        public string LoadControllerData()
        {


            string s = "";
            applicationLayer.ZWaveGetControllerCapabilities(out slaveController);
            applicationLayer.ZWaveSupportedSerialCmds();
            applicationLayer.ZWaveMemoryGetId(out homeId, out controllerNode);
            SUC = applicationLayer.ZWaveGetSucNodeId();
            s = SetControllerType();
            ShowNoOfQueues();

            // The label shows the role prefix and the node id, for example "Primary - NodeId 1".
            labelControllerField.Text = s + "NodeId " + controllerNode;

            // The home id is shown as 8 upper-case hex digits, so 0x1A2B becomes "00001A2B".
            labelHomeIDField.Text = homeId.ToString("X", CultureInfo.CurrentCulture).PadLeft(8, '0');

            return s;
        }

        /// <summary>
        /// Rebuilds the node list view from the application layer and works out the lowest and
        /// highest node ids. startNode begins at NODE_BROADCAST and endNode at 0, so ids 2, 5 and 9
        /// give 2 and 9, while an empty list leaves the starting values in place.
        /// </summary>
        public void LoadNodesForController()
        {
            listViewNodes.Items.Clear();

            nodes = applicationLayer.GetAllNodes();
            startNode = NODE_BROADCAST;
            endNode = 0;

            for (int i = 0; i < nodes.Length; i++)
            {
                AddNodeToListView(nodes[i]);

                if (nodes[i].Id > endNode)
                    endNode = nodes[i].Id;

                if (nodes[i].Id < startNode)
                    startNode = nodes[i].Id;
                // Every binary switch is also registered as a meter device.
                if (nodes[i].Generic == (byte)GenericType.GENERIC_TYPE_SWITCH_BINARY)
                    addMeterDevice(nodes[i].Id);
            }

            // changedTab stops AddNodeToListView from touching the stored command classes during
            // this pass and is cleared once the list is rebuilt.
            if (changedTab)
                changedTab = false;
        }

        /// <summary>
        /// Clears and refills every node list, the queue count and the controller labels on the
        /// form thread, then shows txt as the status.
        /// </summary>
        private void LoadData(string txt)
        {
            if (!formThread.Equals(Thread.CurrentThread))
            {
                // Re-invokes itself on the form thread with the same text and returns, since every
                // step below touches controls.
                this.Invoke(new StringDelegate(LoadData), new object[] { txt });
                return;
            }

            listBoxSrc.Items.Clear();
            listBoxDst.Items.Clear();
            listViewNodes.Items.Clear();
            listBoxAssocSup.Items.Clear();

            // The shown queue count drops to zero; entries still held in the per-node frame queues
            // are not cleared here.
            cmdInQueue = 0;

            ShowNoOfQueues();

            ClearFields();

            LoadControllerData();

            LoadNodesForController();

            Update_labelStatusFieldText(txt);
        }
        #endregion

        #region SUC/SIS controller
        /// <summary>
        /// Tries to make this controller the SUC or SIS, as chosen by select_SUC_or_SIS. Only a
        /// LastChanged of 0 or 1 acts; any other value only disables and re-enables the buttons.
        /// </summary>
        private void buttonEnableOptionalAssignment_Click(object sender, EventArgs e)
        {
            EnableButtons(false, false);

            switch (LastChanged)
            {
                case 0: // Button activated
                case 1: // PowerOn Startup
                    // Try and set myself a SUC or SIS
                    if (applicationLayer.ZWaveSetSelfAsSuc(true, select_SUC_or_SIS, out SUC))
                    {
                        if (select_SUC_or_SIS == ZW_SUC_FUNC_NODEID_SERVER)
                            ThreadSafe_labelStatusFieldText = "I am SIS NOW";
                        else
                            ThreadSafe_labelStatusFieldText = "I am SUC NOW";

                        // The routes already sent are forgotten before SendSUCRoutes, so routes
                        // are sent again to all nodes for the new role.
                        LastSUCRouteTo.Clear();
                        SendSUCRoutes();

                        // The labels are reloaded so the role text picks up the new SUC id that
                        // ZWaveSetSelfAsSuc wrote into SUC.
                        LoadControllerData();
                    }
                    else
                    {
                        if (select_SUC_or_SIS == ZW_SUC_FUNC_NODEID_SERVER)
                            ThreadSafe_labelStatusFieldText = "I could not set myself as SIS";
                        else
                            ThreadSafe_labelStatusFieldText = "I could not set myself as SUC";
                    }

                    break;
            }
            EnableButtons(true, false);
        }
        #endregion

        #region AllOn
        private void buttonAllOn_Click(object sender, EventArgs e)
        {
            // Both buttons share AllOnOff and differ only in the flag.
            AllOnOff(true);
        }
        #endregion

        #region AllOff
        private void buttonAllOff_Click(object sender, EventArgs e)
        {
            AllOnOff(false);
        }
        #endregion

        #region AllOnOff
        /// <summary>
        /// Sends an all-on or all-off frame as one broadcast and then again to each node of an
        /// accepted switch type. allOnOffFailedFlag ends up holding the id of the last node whose
        /// send did not complete, or 0 when every send completed.
        /// </summary>
        private void AllOnOff(bool AllOn)
        {
            // Buttons are disabled while frames go out and are enabled again at the end.
            EnableButtons(false, true);

            allOnOffFailedFlag = 0;
            command = (AllOn) ? ZW_class.ZW_AllSwitchOnFrame() : ZW_class.ZW_AllSwitchOffFrame();
            // instead of sending to each node send a broadcast

            TXStatus status = applicationLayer.ZWaveSendData((byte)NODE_BROADCAST, command, TXOption.ACK | TXOption.AUTO_ROUTE);

            // For a pure Z-Wave device this would have been enough. Unfortunately Z-Wave switches are too frequent, so we also need
            // to send to each device.
            for (int i = 0; i < applicationLayer.NodeList.Length; i++)
            {
                // Unicasts go only to nodes whose generic type passes IsAcceptedSwitchType; other
                // nodes get only the broadcast.
                byte NodeID = applicationLayer.NodeList[i].Id;
                if (dev.IsAcceptedSwitchType((GenericType)applicationLayer.NodeList[i].Generic))
                {
                    status = applicationLayer.ZWaveSendData(NodeID, command, TXOption.ACK | TXOption.AUTO_ROUTE);
                    if (status != TXStatus.COMPLETE_OK)
                    {
                        allOnOffFailedFlag = NodeID;
                        ThreadSafe_labelStatusFieldText = "node Id " + allOnOffFailedFlag + " failed.";
                    }
                }
            }

            // The summary appears only when no send failed; otherwise the status keeps the last
            // failing node's message.
            if (allOnOffFailedFlag == 0)
            {
                ThreadSafe_labelStatusFieldText = (AllOn) ? "All ON" : "All OFF";
            }

            EnableButtons(true, false);
        }
        #endregion

        #region Node List

        /// <summary>
        /// Adds one row to the node list view, with the id formatted as three digits (7 becomes
        /// "007"), the generic class name and an empty third column. The finally block makes sure
        /// the row and list box entries are still added when WriteGenericDeviceClass throws.
        /// </summary>
        public void AddNodeToListView(Node node)
        {
            if (node == null)
                throw new System.ArgumentNullException("node");

            itemString = new string[3];
            itemString[0] = node.Id.ToString("000", CultureInfo.CurrentCulture);
            try
            {
                // Generic types unknown to dev fall back to a label carrying the raw generic
                // value.
                itemString[1] = dev.WriteGenericDeviceClass((GenericType)node.Generic);
            }
            catch
            {
                itemString[1] = "Unknown Generic: " + node.Generic.ToString(CultureInfo.CurrentCulture);
            }
            finally
            {
                itemString[2] = "";

                // Store the supported command classes for this node.
                if (!changedTab)
                {
                    // A node that reports its command classes has them stored; a node that reports
                    // none gets the classes kept earlier for its id.
                    if (node.SupportedCmdClasses != null)
                    {
                        foreach (byte cmdClass in node.SupportedCmdClasses)
                            SupportedClasses.Store(node.Id, cmdClass);
                    }
                    else
                        node.SupportedCmdClasses = SupportedClasses.CmdClasses(node.Id);
                }

                // A capability of 0 means protocol info was not read yet, so it is fetched from
                // the module once and copied into the node.
                if (node.Capability == 0)
                {
                    // Getting node info here

                    Node nodeProtInfo = applicationLayer.ZWaveGetNodeProtocolInfo(node.Id);
                    node.Capability = nodeProtInfo.Capability;
                    node.Security = nodeProtInfo.Security;
                    node.Reserved = nodeProtInfo.Reserved;
                }

                // Only binary sensors carry the listening note in the class column.
                if (node.Generic == (byte)GenericType.GENERIC_TYPE_SENSOR_BINARY && node.IsNodeListening())
                    itemString[1] += " Listening";

                ListViewItem item = new ListViewItem(itemString);
                // The row's Tag holds the node id.
                item.Tag = node.Id;
                listViewNodes.Items.Add(item);

                // The node is also placed in the source, destination or association list boxes
                // according to its type.
                AddNodeToListBox(node);
            }
        }

        /// <summary>
        /// Puts the node's three-digit id in the source list for accepted sensor types, and also in
        /// the association list when association is supported. Switches and controllers go in the
        /// destination list. Contains checks keep each id in each list only once, and a null node
        /// is ignored.
        /// </summary>
        public void AddNodeToListBox(Node node)
        {
            if (node == null)
                return;

            // Only do for explicitly allowed types of devices
            if (dev.IsAcceptedSensorType((GenericType)node.Generic))
            {
                if (!listBoxSrc.Items.Contains(node.Id.ToString("000", CultureInfo.CurrentCulture)))
                    listBoxSrc.Items.Add(node.Id.ToString("000", CultureInfo.CurrentCulture));

                if (SupportedClasses.IsSupported(node.Id, (byte)cmdClass.COMMAND_CLASS_ASSOCIATION))
                {
                    if (!listBoxAssocSup.Items.Contains(node.Id.ToString("000", CultureInfo.CurrentCulture)))
                        listBoxAssocSup.Items.Add(node.Id.ToString("000", CultureInfo.CurrentCulture));
                }
            }
            // Also for the Destinations
            if (dev.IsAcceptedSwitchType((GenericType)node.Generic) || dev.IsAcceptedControllerType((GenericType)node.Generic))
            {
                if (!listBoxDst.Items.Contains(node.Id.ToString("000", CultureInfo.CurrentCulture)))
                    listBoxDst.Items.Add(node.Id.ToString("000", CultureInfo.CurrentCulture));
            }
        }

        #endregion

        #region AddNode

        /// <summary>
        /// Starts inclusion. On LEARN_READY the buttons stay disabled until AddNodeEvent re-enables
        /// them; any other status is shown and the buttons are enabled at once.
        /// </summary>
        private void buttonAddNode_Click(object sender, EventArgs e)
        {
            EnableButtons(false, true);

            NodeStatus status = applicationLayer.ZWaveAddNodeToNetwork(Mode.Any);
            if (status == NodeStatus.LEARN_READY)
            {
                ThreadSafe_labelStatusFieldText = "Press button on Node to include";
            }
            else
            {
                ThreadSafe_labelStatusFieldText = status.ToString();
                EnableButtons(true, false);
            }
        }
        /// <summary>
        /// Finishes inclusion on the form thread. Learn mode stops once the protocol is done,
        /// supported command classes reported during inclusion are kept, and sleeping nodes get a
        /// wake-up setting. The network lists are then reloaded.
        /// </summary>
        private void AddNodeEvent(object sender, AddNodeEventArgs e)
        {
            // Check we are running in the UIs thread
            if (!formThread.Equals(Thread.CurrentThread))
            {
                this.Invoke(new EventHandler<AddNodeEventArgs>(AddNodeEvent), new object[] { this, e });
                return;
            }

            try
            {

                // A FAILED status only updates the status text, and no reload happens.
                if (e.NodeStatus != NodeStatus.FAILED)
                {
                    if (e.Node != null)
                    {
                        // Learn mode is stopped only for frames other than application updates,
                        // once the protocol part has completed.
                        if (e.Command != DataFrame.CommandType.APPLICATION_UPDATE
                            && e.NodeStatus == NodeStatus.PROTOCOL_DONE)
                        {
                            applicationLayer.ZWaveStopLearnMode();
                        }
                        if (e.Node.SupportedCmdClasses != null)
                        {
                            // If AddNode provides us with the Supported CmdClasses we keep the information
                            // so it will be used for Nodeinfo    
                            byte[] CmdClasses = e.Node.SupportedCmdClasses;
                            byte nodeId = e.Node.Id;
                            node = applicationLayer.ZWaveGetNodeProtocolInfo(nodeId);
                            node.SupportedCmdClasses = new byte[CmdClasses.Length];
                            for (byte i = 0; i < CmdClasses.Length; i++)
                                node.SupportedCmdClasses[i] = CmdClasses[i];
                        }
                        // If the node is not listening add it to the wakeupnode list.
                        if (e.ProtocolDone && !e.Node.IsNodeListening())
                            sendWakeUpTime(e.Node.Id, 1, true, true);
                        StringBuilder nodeAdd = new StringBuilder();
                        nodeAdd.Append("Node ");
                        nodeAdd.Append(e.Node.Id);
                        nodeAdd.Append(" added");
                        nodeAdd.Append(" (Generic ");
                        nodeAdd.Append(e.Node.Generic);
                        nodeAdd.Append(')');
                        ThreadSafe_labelStatusFieldText = nodeAdd.ToString();
                    }
                    // The reload runs even when e.Node is null, as long as the status is not
                    // FAILED.
                    LoadData("Done");
                }
                else
                {
                    ThreadSafe_labelStatusFieldText = "NodeAdd Failed";
                }
            }
            catch (Exception ex)
            {
                ThreadSafe_labelStatusFieldText = "In AddNodeEvent:" + ex.Message;
            }
            // Buttons come back only for frames other than application updates, matching the
            // learn-mode stop above.
            if (e.Command != DataFrame.CommandType.APPLICATION_UPDATE)
                EnableButtons(true, false);
        }
        #endregion

        #region ResetNode
        private void buttonResetNode_Click(object sender, EventArgs e)
        {
            EnableButtons(false, true);

            // Starts exclusion. On LEARN_READY the buttons stay disabled until RemoveNodeEvent
            // finishes; any other status is shown and the buttons are enabled at once.
            NodeStatus status = applicationLayer.ZWaveRemoveNodeFromNetwork(Mode.Any);
            if (status == NodeStatus.LEARN_READY)
            {
                ThreadSafe_labelStatusFieldText = "Press button on Node to reset";
            }
            else
            { // Some error, we are done
                ThreadSafe_labelStatusFieldText = status.ToString();
                EnableButtons(true, false);
            }
        }

        /// <summary>
        /// Removes the list view row whose first column parses to nodeID, together with its list
        /// box entries and meter device. When the node has a frame queue, one queued frame is
        /// dropped and the battery and wake-up labels are cleared. The node's stored command
        /// classes are removed in every case.
        /// </summary>
        private void RemoveNode(byte nodeID)
        {
            bool found = true;
            foreach (ListViewItem item in listViewNodes.Items)
            {
                // The first column is the three-digit id, so "007" parses back to 7.
                if (nodeID == Convert.ToByte(item.SubItems[0].Text, CultureInfo.CurrentCulture))
                {
                    found = false;
                    listViewNodes.Items.Remove(item);
                    RemoveNodeFromListBox(nodeID);

                    ThreadSafe_labelStatusFieldText = "Node " + nodeID.ToString(CultureInfo.CurrentCulture) + " removed";

                    if (_framesToSend.Contains(nodeID))
                    {
                        Queue s = (Queue)_framesToSend[nodeID];

                        // Removes one queued frame for this node, if its queue still holds one,
                        // and lowers the shown queue count to match.
                        if (s.Count > 0)
                        {
                            s.Dequeue();
                            cmdInQueue--;
                        }
                        ShowNoOfQueues();
                        labelBatteryStatusField.Text = "";
                        labelWakeUpTimeField.Text = "";
                    }
                    removeMeterDevice(nodeID);
                }

            }


            // Stored classes are removed even when no row matched.
            SupportedClasses.RemoveNode(nodeID);

            // found is cleared when a row matches, so this generic text shows only when no row was
            // found; otherwise the per-node message stays.
            if (found)
            {
                ThreadSafe_labelStatusFieldText = "Node removed.";
            }
        }


        /// <summary>
        /// Each list holds ids as three-digit strings, so the same format is used to find and
        /// remove them.
        /// </summary>
        public void RemoveNodeFromListBox(byte nodeId)
        {
            if (listBoxSrc.Items.Contains(nodeId.ToString("000", CultureInfo.CurrentCulture)))
                listBoxSrc.Items.Remove(nodeId.ToString("000", CultureInfo.CurrentCulture));
            if (listBoxDst.Items.Contains(nodeId.ToString("000", CultureInfo.CurrentCulture)))
                listBoxDst.Items.Remove(nodeId.ToString("000", CultureInfo.CurrentCulture));
            if (listBoxAssocSup.Items.Contains(nodeId.ToString("000", CultureInfo.CurrentCulture)))
                listBoxAssocSup.Items.Remove(nodeId.ToString("000", CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Finishes exclusion on the form thread. Learn mode stops for frames other than
        /// application updates, the removed node leaves every list and the fields are cleared. The
        /// node list is then rebuilt from the application layer.
        /// </summary>
        private void RemoveNodeEvent(object sender, RemoveNodeEventArgs e)
        {
            // Check we are running in the UIs thread
            if (!formThread.Equals(Thread.CurrentThread))
            {
                this.Invoke(new EventHandler<RemoveNodeEventArgs>(RemoveNodeEvent), new object[] { this, e });
                return;
            }


            try
            {
                // Application update frames leave learn mode running and the buttons disabled.
                if (e.Command != DataFrame.CommandType.APPLICATION_UPDATE)
                {
                    applicationLayer.ZWaveStopLearnMode();
                }

                if (e.Node != null)
                {
                    RemoveNode(e.Node.Id);
                    RemoveNodeFromListBox(e.Node.Id);
                    ClearFields();

                    StringBuilder nodeRemove = new StringBuilder();
                    nodeRemove.Append("Node ");
                    nodeRemove.Append(e.Node.Id);
                    nodeRemove.Append(" removed");
                    nodeRemove.Append(" (Generic ");
                    nodeRemove.Append(e.Node.Generic);
                    nodeRemove.Append(')');
                    ThreadSafe_labelStatusFieldText = nodeRemove.ToString();


                    // The node field is cleared so a later step can't act on the removed node.
                    node = null;

                }
                if (e.Command != DataFrame.CommandType.APPLICATION_UPDATE)
                {
                    EnableButtons(true, false);
                }

                // The rebuild also refreshes startNode and endNode to fit the remaining nodes.
                LoadNodesForController();

            }
            catch (Exception ex)
            {
                ThreadSafe_labelStatusFieldText = "Error removing node: " + ex.Message;
            }
        }
        #endregion

        #region Update_labelStatusFieldText
        /// <summary>
        /// Sets the status label from any thread by re-invoking itself on the label's thread when
        /// needed.
        /// </summary>
        private void Update_labelStatusFieldText(string text)
        {
            // According to the properties of the Label object's InvokeRequire property, cross-thread
            // invocation (if true) will cause an exception to be thrown. So we test and set accordingly:
            if (labelStatusField.InvokeRequired)
            {
                labelStatusField.Invoke(new StringDelegate(Update_labelStatusFieldText), new object[] { text });
                return;
            }

            // Now it's okay to manipulate the Label text:
            labelStatusField.Text = text;
        }

        // The double-layer "Get..." and "Update..." functions appear cumbersome and redundant, but they are
        // strictly following the properties of the InvokeRequire property. See this article:
        // http://www.developer.com/net/csharp/article.php/2103881

        private string Get_labelStatusFieldText()
        {
            // The read is done on the label's thread and its string is returned through Invoke.
            if (labelStatusField.InvokeRequired)
            {
                // The "Invoke" method (twin to the "Update..." method above) simply wraps a single string as an
                // object in an array of objects, passing it to the GUI's dispatcher. So in this case, the delegate
                // accepts no arguments, and hence returns a string.
                return (string)labelStatusField.Invoke(new StringVoidDelegate(Get_labelStatusFieldText),
                                                       new object[] { });
            }
            return labelStatusField.Text;
        }

        // Create a new (new-sytle, non-delegate) property to take advantage of the above:
        private string ThreadSafe_labelStatusFieldText
        {
            // Reads and writes go through the Invoke-aware helpers, so the status can be used from
            // event threads and from the form thread alike.
            get
            {
                return Get_labelStatusFieldText();
            }
            set
            {
                Update_labelStatusFieldText(value);
            }
        }
        #endregion

        #region InsertAboutInformation
        /// <summary>
        /// Fills the about page from lib and ver, which FindLibrary sets, so it must run after Open
        /// has succeeded.
        /// </summary>
        private void InsertAboutInformation()
        {

            about_LibraryField.Text = "" + lib;

            about_VersionField.Text = "" + ver;

            // The port is shown in upper case, for example "com3" becomes "COM3".
            about_ConnectionField.Text = Convert.ToString(portName, CultureInfo.CurrentCulture).ToUpper(CultureInfo.CurrentCulture);

            about_BaudRateField.Text = Convert.ToString(baudRate, CultureInfo.CurrentCulture);

            about_ChipTypeField.Text = "" + applicationLayer.ChipType(); // Get the chip Type e.g. 8051
            // The chip revision is shown with two digits, so 3 becomes "03".
            about_ChipRevField.Text = applicationLayer.ChipRev().ToString("00", CultureInfo.CurrentCulture); // Chip revision

            GetFileVersion();
        }
        #endregion

        #region GetFileVersion
        /// <summary>
        /// Shows the version of the assembly that holds ApplicationLayer as major.minor, with the
        /// minor part in two digits, so 2.5 becomes "2.05". A failure is reported in a message box
        /// and the field is left as it was.
        /// </summary>
        private void GetFileVersion()
        {
            try
            {
                FileVersionInfo myFileVersionInfo;
                myFileVersionInfo = FileVersionInfo.GetVersionInfo(typeof(ApplicationLayer).Assembly.Location);
                about_dll_version.Text = "" + myFileVersionInfo.ProductMajorPart + "." + myFileVersionInfo.ProductMinorPart.ToString("00", CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                MessageBox.Show(resourceFormManager.GetString("NoZWave") + ex.Message);
            }


        }
        #endregion

        #region Group
        private void buttonOn_Click(object sender, EventArgs e)
        {
            // The on and off buttons share GroupOnOff and differ only in the flag.
            GroupOnOff(true);
        }

        private void buttonOff_Click(object sender, EventArgs e)
        {
            GroupOnOff(false);
        }
        #endregion
    }
}
