using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZWavePCController
{
	/// <summary>
	/// Z-Wave PC controller main window.
	/// </summary>
	public partial class Form1 : Form
	{
		#region Designer
		/// <summary>
		/// Setting up Form
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageNodeController = new System.Windows.Forms.TabPage();
			this.buttonOff2 = new System.Windows.Forms.Button();
			this.buttonOn2 = new System.Windows.Forms.Button();
			this.buttonExcludeNode2 = new System.Windows.Forms.Button();
			this.buttonAddNode2 = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonResetController2 = new System.Windows.Forms.Button();
			this.buttonReceive2 = new System.Windows.Forms.Button();
			this.tabPageNode = new System.Windows.Forms.TabPage();
			this.buttonIsFailed = new System.Windows.Forms.Button();
			this.buttonReplaceFailedNode = new System.Windows.Forms.Button();
			this.buttonRemFail = new System.Windows.Forms.Button();
			this.buttonOff = new System.Windows.Forms.Button();
			this.buttonGetReport = new System.Windows.Forms.Button();
			this.buttonOn = new System.Windows.Forms.Button();
			this.buttonExcludeNode = new System.Windows.Forms.Button();
			this.buttonAddNode = new System.Windows.Forms.Button();
			this.tabPageController = new System.Windows.Forms.TabPage();
			this.buttonRequestUpdate = new System.Windows.Forms.Button();
			this.buttonNewPrimary = new System.Windows.Forms.Button();
			this.buttonResetController = new System.Windows.Forms.Button();
			this.buttonControllerShift = new System.Windows.Forms.Button();
			this.buttonReceive = new System.Windows.Forms.Button();
			this.groupBoxOptionalAssignment = new System.Windows.Forms.GroupBox();
			this.buttonEnableOptionalAssignment = new System.Windows.Forms.Button();
			this.select_None = new System.Windows.Forms.RadioButton();
			this.select_SUC = new System.Windows.Forms.RadioButton();
			this.select_SIS = new System.Windows.Forms.RadioButton();
			this.tabPageThermostat = new System.Windows.Forms.TabPage();
			this.thermostatStatus = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.wakeupIntervalThermostatComboBox = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.thermostatWakeUp = new System.Windows.Forms.Button();
			this.labelLastWakeUpThermostat = new System.Windows.Forms.Label();
			this.labelNextWakeUpThermostat = new System.Windows.Forms.Label();
			this.thermostatBatteryLabel = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label16 = new System.Windows.Forms.Label();
			this.thermostatOverrideLabel = new System.Windows.Forms.Label();
			this.thermostatOverrideNone = new System.Windows.Forms.Button();
			this.thermostatOverrideEnergySaving = new System.Windows.Forms.Button();
			this.thermostatDayCombo = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonThermostatSchedule = new System.Windows.Forms.Button();
			this.thermostatOverrideHeating = new System.Windows.Forms.Button();
			this.tabPageMeter = new System.Windows.Forms.TabPage();
			this.meterCalibTimeText = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.meterCalibValueText = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.meterCalibrateButton = new System.Windows.Forms.Button();
			this.resetMeterButton = new System.Windows.Forms.Button();
			this.meterOffButton = new System.Windows.Forms.Button();
			this.meterOnButton = new System.Windows.Forms.Button();
			this.stopMeterTimerButton = new System.Windows.Forms.Button();
			this.startMeterTimerButton = new System.Windows.Forms.Button();
			this.updateMeterButton = new System.Windows.Forms.Button();
			this.wattHoursMeterUnitLabel = new System.Windows.Forms.Label();
			this.wattHoursMeterLabel = new System.Windows.Forms.Label();
			this.wattMeterUnitLabel = new System.Windows.Forms.Label();
			this.wattMeterLabel = new System.Windows.Forms.Label();
			this.wattMeterAnalog = new Instruments.AnalogMeter();
			this.tabPageFirmware = new System.Windows.Forms.TabPage();
			this.forceUpdateCheck = new System.Windows.Forms.CheckBox();
			this.deviceInfoAddLabel = new System.Windows.Forms.Label();
			this.deviceInfoButton = new System.Windows.Forms.Button();
			this.deviceInfoLabel = new System.Windows.Forms.Label();
			this.firmwareInfoLabel = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.firmwareUpgradeProgressBar = new System.Windows.Forms.ProgressBar();
			this.firmwareUpdateOffset = new System.Windows.Forms.CheckBox();
			this.firmwareUpdateStatusLabel = new System.Windows.Forms.Label();
			this.firmwareInfoButton = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.firmwareUpdateButton = new System.Windows.Forms.Button();
			this.firmwareBrowseButton = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.firmwareFileBox = new System.Windows.Forms.TextBox();
			this.tabPageDebug = new System.Windows.Forms.TabPage();
			this.buttonClear = new System.Windows.Forms.Button();
			this.richTextBoxSerialRxed = new System.Windows.Forms.RichTextBox();
			this.textBoxSerialTxed = new System.Windows.Forms.TextBox();
			this.buttonSendMeterCmd = new System.Windows.Forms.Button();
			this.labelSerialValue = new System.Windows.Forms.Label();
			this.labelSerialCommand = new System.Windows.Forms.Label();
			this.labelSerialRxed = new System.Windows.Forms.Label();
			this.tabPageCmdClass = new System.Windows.Forms.TabPage();
			this.buttonSendCmd = new System.Windows.Forms.Button();
			this.textBoxVal = new System.Windows.Forms.TextBox();
			this.labelVal = new System.Windows.Forms.Label();
			this.comboBoxCmd = new System.Windows.Forms.ComboBox();
			this.labelCmd = new System.Windows.Forms.Label();
			this.labelCls = new System.Windows.Forms.Label();
			this.comboBoxCls = new System.Windows.Forms.ComboBox();
			this.labelCmdClassRxed = new System.Windows.Forms.Label();
			this.tabPageWakeUp = new System.Windows.Forms.TabPage();
			this.wakeupForceCheck = new System.Windows.Forms.CheckBox();
			this.labelBatteryStatusField = new System.Windows.Forms.Label();
			this.labelBatteryStatus = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.labelWakeUpTimeField = new System.Windows.Forms.Label();
			this.labelWakeUpTime = new System.Windows.Forms.Label();
			this.buttonWakeUpSet = new System.Windows.Forms.Button();
			this.textBoxWakeupTime = new System.Windows.Forms.TextBox();
			this.tabPageConfiguration = new System.Windows.Forms.TabPage();
			this.labelValue = new System.Windows.Forms.Label();
			this.textBoxConfigParam = new System.Windows.Forms.TextBox();
			this.labelParam = new System.Windows.Forms.Label();
			this.textBoxConfigValue = new System.Windows.Forms.TextBox();
			this.buttonConfigSet = new System.Windows.Forms.Button();
			this.tabPageAssociation = new System.Windows.Forms.TabPage();
			this.chkAssignRoutes = new System.Windows.Forms.CheckBox();
			this.listBoxAssociationGroups = new System.Windows.Forms.ListBox();
			this.listBoxAssociationInGroup = new System.Windows.Forms.ListBox();
			this.listBoxAssocSup = new System.Windows.Forms.ListBox();
			this.labelAssociationInGroup = new System.Windows.Forms.Label();
			this.labelGroups = new System.Windows.Forms.Label();
			this.labelAssociationSource = new System.Windows.Forms.Label();
			this.buttonGetAssociation = new System.Windows.Forms.Button();
			this.buttonRemoveAssociation = new System.Windows.Forms.Button();
			this.buttonAddAssociation = new System.Windows.Forms.Button();
			this.tabPageRouting = new System.Windows.Forms.TabPage();
			this.labelDst = new System.Windows.Forms.Label();
			this.labelSource = new System.Windows.Forms.Label();
			this.listBoxDst = new System.Windows.Forms.ListBox();
			this.listBoxSrc = new System.Windows.Forms.ListBox();
			this.buttonDeleteRoute = new System.Windows.Forms.Button();
			this.buttonAssignRoute = new System.Windows.Forms.Button();
			this.tabPageNetworkInfo = new System.Windows.Forms.TabPage();
			this.listViewNodeInfo = new System.Windows.Forms.ListView();
			this.columnNodeInfo1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnNodeInfo2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.buttonGetNodeInfo = new System.Windows.Forms.Button();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.btnShowSerialAPICapabilities = new System.Windows.Forms.Button();
			this.about_ChipRevField = new System.Windows.Forms.Label();
			this.about_ChipRev = new System.Windows.Forms.Label();
			this.about_ChipTypeField = new System.Windows.Forms.Label();
			this.about_ChipType = new System.Windows.Forms.Label();
			this.about_dll_version = new System.Windows.Forms.Label();
			this.labelDLL = new System.Windows.Forms.Label();
			this.about_BaudRateField = new System.Windows.Forms.Label();
			this.about_ConnectionField = new System.Windows.Forms.Label();
			this.about_LibraryField = new System.Windows.Forms.Label();
			this.about_VersionField = new System.Windows.Forms.Label();
			this.about_Version = new System.Windows.Forms.Label();
			this.about_Library = new System.Windows.Forms.Label();
			this.about_BaudRate = new System.Windows.Forms.Label();
			this.about_Connection = new System.Windows.Forms.Label();
			this.tabPageAbout = new System.Windows.Forms.TabPage();
			this.aboutLinkZwave = new System.Windows.Forms.LinkLabel();
			this.aboutLinkPridevex = new System.Windows.Forms.LinkLabel();
			this.label22 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.aboutLinkJalsarix = new System.Windows.Forms.LinkLabel();
			this.aboutVersionLabel = new System.Windows.Forms.Label();
			this.listViewNodes = new System.Windows.Forms.ListView();
			this.columnHeaderNode = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeaderDeviceType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.columnHeaderStatus = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonAbort = new System.Windows.Forms.Button();
			this.buttonAllOff = new System.Windows.Forms.Button();
			this.buttonAllOn = new System.Windows.Forms.Button();
			this.labelHomeIDField = new System.Windows.Forms.Label();
			this.labelControllerField = new System.Windows.Forms.Label();
			this.labelStatusField = new System.Windows.Forms.Label();
			this.labelHomeID = new System.Windows.Forms.Label();
			this.labelController = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.labelNodesInQueue = new System.Windows.Forms.Label();
			this.NumberOfNodesQueued = new System.Windows.Forms.Label();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuSettings = new System.Windows.Forms.MenuItem();
			this.menuPort = new System.Windows.Forms.MenuItem();
			this.menuAdvanced = new System.Windows.Forms.MenuItem();
			this.menuServicePort = new System.Windows.Forms.MenuItem();
			this.checkBoxDebug = new System.Windows.Forms.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.button1 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.meterUpdateIntervalCombo = new System.Windows.Forms.ComboBox();
			this.meterLogFileCheck = new System.Windows.Forms.CheckBox();
			this.meterLogFileEdit = new System.Windows.Forms.TextBox();
			this.meterLogFileBrowse = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPageNodeController.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPageNode.SuspendLayout();
			this.tabPageController.SuspendLayout();
			this.groupBoxOptionalAssignment.SuspendLayout();
			this.tabPageThermostat.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageMeter.SuspendLayout();
			this.tabPageFirmware.SuspendLayout();
			this.tabPageDebug.SuspendLayout();
			this.tabPageCmdClass.SuspendLayout();
			this.tabPageWakeUp.SuspendLayout();
			this.tabPageConfiguration.SuspendLayout();
			this.tabPageAssociation.SuspendLayout();
			this.tabPageRouting.SuspendLayout();
			this.tabPageNetworkInfo.SuspendLayout();
			this.tabPageInfo.SuspendLayout();
			this.tabPageAbout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageNodeController);
			this.tabControl1.Controls.Add(this.tabPageNode);
			this.tabControl1.Controls.Add(this.tabPageController);
			this.tabControl1.Controls.Add(this.tabPageThermostat);
			this.tabControl1.Controls.Add(this.tabPageMeter);
			this.tabControl1.Controls.Add(this.tabPageFirmware);
			this.tabControl1.Controls.Add(this.tabPageDebug);
			this.tabControl1.Controls.Add(this.tabPageCmdClass);
			this.tabControl1.Controls.Add(this.tabPageWakeUp);
			this.tabControl1.Controls.Add(this.tabPageConfiguration);
			this.tabControl1.Controls.Add(this.tabPageAssociation);
			this.tabControl1.Controls.Add(this.tabPageRouting);
			this.tabControl1.Controls.Add(this.tabPageNetworkInfo);
			this.tabControl1.Controls.Add(this.tabPageInfo);
			this.tabControl1.Controls.Add(this.tabPageAbout);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(400, 229);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageNodeController
			// 
			this.tabPageNodeController.Controls.Add(this.buttonOff2);
			this.tabPageNodeController.Controls.Add(this.buttonOn2);
			this.tabPageNodeController.Controls.Add(this.buttonExcludeNode2);
			this.tabPageNodeController.Controls.Add(this.buttonAddNode2);
			this.tabPageNodeController.Controls.Add(this.groupBox3);
			this.tabPageNodeController.Controls.Add(this.groupBox4);
			this.tabPageNodeController.Location = new System.Drawing.Point(4, 22);
			this.tabPageNodeController.Name = "tabPageNodeController";
			this.tabPageNodeController.Size = new System.Drawing.Size(392, 203);
			this.tabPageNodeController.TabIndex = 14;
			this.tabPageNodeController.Text = "Node/Controller";
			this.tabPageNodeController.UseVisualStyleBackColor = true;
			// 
			// buttonOff2
			// 
			this.buttonOff2.Location = new System.Drawing.Point(130, 84);
			this.buttonOff2.Name = "buttonOff2";
			this.buttonOff2.Size = new System.Drawing.Size(106, 40);
			this.buttonOff2.TabIndex = 15;
			this.buttonOff2.Text = "Off";
			this.buttonOff2.Click += new System.EventHandler(this.buttonOff_Click);
			// 
			// buttonOn2
			// 
			this.buttonOn2.Location = new System.Drawing.Point(130, 26);
			this.buttonOn2.Name = "buttonOn2";
			this.buttonOn2.Size = new System.Drawing.Size(106, 40);
			this.buttonOn2.TabIndex = 14;
			this.buttonOn2.Text = "On";
			this.buttonOn2.Click += new System.EventHandler(this.buttonOn_Click);
			// 
			// buttonExcludeNode2
			// 
			this.buttonExcludeNode2.Location = new System.Drawing.Point(16, 84);
			this.buttonExcludeNode2.Name = "buttonExcludeNode2";
			this.buttonExcludeNode2.Size = new System.Drawing.Size(106, 40);
			this.buttonExcludeNode2.TabIndex = 13;
			this.buttonExcludeNode2.Text = "Exclude Node";
			this.buttonExcludeNode2.Click += new System.EventHandler(this.buttonResetNode_Click);
			// 
			// buttonAddNode2
			// 
			this.buttonAddNode2.Location = new System.Drawing.Point(16, 26);
			this.buttonAddNode2.Name = "buttonAddNode2";
			this.buttonAddNode2.Size = new System.Drawing.Size(106, 40);
			this.buttonAddNode2.TabIndex = 12;
			this.buttonAddNode2.Text = "Add Node";
			this.buttonAddNode2.Click += new System.EventHandler(this.buttonAddNode_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(7, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(239, 136);
			this.groupBox3.TabIndex = 29;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Node";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonResetController2);
			this.groupBox4.Controls.Add(this.buttonReceive2);
			this.groupBox4.Location = new System.Drawing.Point(252, 3);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(128, 136);
			this.groupBox4.TabIndex = 30;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Controller";
			// 
			// buttonResetController2
			// 
			this.buttonResetController2.Location = new System.Drawing.Point(10, 81);
			this.buttonResetController2.Name = "buttonResetController2";
			this.buttonResetController2.Size = new System.Drawing.Size(106, 40);
			this.buttonResetController2.TabIndex = 28;
			this.buttonResetController2.Text = "Reset Controller";
			this.buttonResetController2.Click += new System.EventHandler(this.buttonResetController_Click);
			// 
			// buttonReceive2
			// 
			this.buttonReceive2.Location = new System.Drawing.Point(10, 23);
			this.buttonReceive2.Name = "buttonReceive2";
			this.buttonReceive2.Size = new System.Drawing.Size(106, 40);
			this.buttonReceive2.TabIndex = 27;
			this.buttonReceive2.Text = "Start Learn Mode";
			this.buttonReceive2.Click += new System.EventHandler(this.buttonReceive_Click);
			// 
			// tabPageNode
			// 
			this.tabPageNode.Controls.Add(this.buttonIsFailed);
			this.tabPageNode.Controls.Add(this.buttonReplaceFailedNode);
			this.tabPageNode.Controls.Add(this.buttonRemFail);
			this.tabPageNode.Controls.Add(this.buttonOff);
			this.tabPageNode.Controls.Add(this.buttonGetReport);
			this.tabPageNode.Controls.Add(this.buttonOn);
			this.tabPageNode.Controls.Add(this.buttonExcludeNode);
			this.tabPageNode.Controls.Add(this.buttonAddNode);
			this.tabPageNode.Location = new System.Drawing.Point(4, 22);
			this.tabPageNode.Name = "tabPageNode";
			this.tabPageNode.Size = new System.Drawing.Size(392, 203);
			this.tabPageNode.TabIndex = 0;
			this.tabPageNode.Text = "Node";
			this.tabPageNode.UseVisualStyleBackColor = true;
			// 
			// buttonIsFailed
			// 
			this.buttonIsFailed.Location = new System.Drawing.Point(192, 71);
			this.buttonIsFailed.Name = "buttonIsFailed";
			this.buttonIsFailed.Size = new System.Drawing.Size(82, 32);
			this.buttonIsFailed.TabIndex = 14;
			this.buttonIsFailed.Text = "&Is Failed";
			this.buttonIsFailed.UseVisualStyleBackColor = true;
			this.buttonIsFailed.Click += new System.EventHandler(this.buttonIsFailed_Click);
			// 
			// buttonReplaceFailedNode
			// 
			this.buttonReplaceFailedNode.Location = new System.Drawing.Point(280, 23);
			this.buttonReplaceFailedNode.Name = "buttonReplaceFailedNode";
			this.buttonReplaceFailedNode.Size = new System.Drawing.Size(80, 32);
			this.buttonReplaceFailedNode.TabIndex = 13;
			this.buttonReplaceFailedNode.Text = "Replace Failed Node";
			this.buttonReplaceFailedNode.Click += new System.EventHandler(this.buttonReplaceFailedNode_Click);
			// 
			// buttonRemFail
			// 
			this.buttonRemFail.Location = new System.Drawing.Point(280, 71);
			this.buttonRemFail.Name = "buttonRemFail";
			this.buttonRemFail.Size = new System.Drawing.Size(80, 32);
			this.buttonRemFail.TabIndex = 12;
			this.buttonRemFail.Text = "Remove Failed Node";
			this.buttonRemFail.Click += new System.EventHandler(this.buttonRemFail_Click);
			// 
			// buttonOff
			// 
			this.buttonOff.Location = new System.Drawing.Point(104, 71);
			this.buttonOff.Name = "buttonOff";
			this.buttonOff.Size = new System.Drawing.Size(80, 32);
			this.buttonOff.TabIndex = 11;
			this.buttonOff.Text = "Off";
			this.buttonOff.Click += new System.EventHandler(this.buttonOff_Click);
			// 
			// buttonGetReport
			// 
			this.buttonGetReport.Location = new System.Drawing.Point(192, 23);
			this.buttonGetReport.Name = "buttonGetReport";
			this.buttonGetReport.Size = new System.Drawing.Size(80, 32);
			this.buttonGetReport.TabIndex = 10;
			this.buttonGetReport.Text = "Get Report";
			this.buttonGetReport.Click += new System.EventHandler(this.buttonGetReport_Click);
			// 
			// buttonOn
			// 
			this.buttonOn.Location = new System.Drawing.Point(104, 23);
			this.buttonOn.Name = "buttonOn";
			this.buttonOn.Size = new System.Drawing.Size(80, 32);
			this.buttonOn.TabIndex = 9;
			this.buttonOn.Text = "On";
			this.buttonOn.Click += new System.EventHandler(this.buttonOn_Click);
			// 
			// buttonExcludeNode
			// 
			this.buttonExcludeNode.Location = new System.Drawing.Point(16, 71);
			this.buttonExcludeNode.Name = "buttonExcludeNode";
			this.buttonExcludeNode.Size = new System.Drawing.Size(80, 32);
			this.buttonExcludeNode.TabIndex = 8;
			this.buttonExcludeNode.Text = "Exclude Node";
			this.buttonExcludeNode.Click += new System.EventHandler(this.buttonResetNode_Click);
			// 
			// buttonAddNode
			// 
			this.buttonAddNode.Location = new System.Drawing.Point(16, 23);
			this.buttonAddNode.Name = "buttonAddNode";
			this.buttonAddNode.Size = new System.Drawing.Size(80, 32);
			this.buttonAddNode.TabIndex = 7;
			this.buttonAddNode.Text = "Add Node";
			this.buttonAddNode.Click += new System.EventHandler(this.buttonAddNode_Click);
			// 
			// tabPageController
			// 
			this.tabPageController.Controls.Add(this.buttonRequestUpdate);
			this.tabPageController.Controls.Add(this.buttonNewPrimary);
			this.tabPageController.Controls.Add(this.buttonResetController);
			this.tabPageController.Controls.Add(this.buttonControllerShift);
			this.tabPageController.Controls.Add(this.buttonReceive);
			this.tabPageController.Controls.Add(this.groupBoxOptionalAssignment);
			this.tabPageController.Location = new System.Drawing.Point(4, 22);
			this.tabPageController.Name = "tabPageController";
			this.tabPageController.Size = new System.Drawing.Size(392, 203);
			this.tabPageController.TabIndex = 4;
			this.tabPageController.Text = "Controller";
			this.tabPageController.UseVisualStyleBackColor = true;
			// 
			// buttonRequestUpdate
			// 
			this.buttonRequestUpdate.Location = new System.Drawing.Point(168, 71);
			this.buttonRequestUpdate.Name = "buttonRequestUpdate";
			this.buttonRequestUpdate.Size = new System.Drawing.Size(72, 40);
			this.buttonRequestUpdate.TabIndex = 28;
			this.buttonRequestUpdate.Text = "Request Update";
			this.buttonRequestUpdate.Click += new System.EventHandler(this.buttonRequestUpdate_Click);
			// 
			// buttonNewPrimary
			// 
			this.buttonNewPrimary.Location = new System.Drawing.Point(88, 23);
			this.buttonNewPrimary.Name = "buttonNewPrimary";
			this.buttonNewPrimary.Size = new System.Drawing.Size(72, 40);
			this.buttonNewPrimary.TabIndex = 27;
			this.buttonNewPrimary.Text = "Create New Primary";
			this.buttonNewPrimary.Click += new System.EventHandler(this.buttonNewPrimary_Click);
			// 
			// buttonResetController
			// 
			this.buttonResetController.Location = new System.Drawing.Point(168, 23);
			this.buttonResetController.Name = "buttonResetController";
			this.buttonResetController.Size = new System.Drawing.Size(72, 40);
			this.buttonResetController.TabIndex = 26;
			this.buttonResetController.Text = "Reset Controller";
			this.buttonResetController.Click += new System.EventHandler(this.buttonResetController_Click);
			// 
			// buttonControllerShift
			// 
			this.buttonControllerShift.Location = new System.Drawing.Point(88, 71);
			this.buttonControllerShift.Name = "buttonControllerShift";
			this.buttonControllerShift.Size = new System.Drawing.Size(72, 40);
			this.buttonControllerShift.TabIndex = 25;
			this.buttonControllerShift.Text = "Controller Shift";
			this.buttonControllerShift.Click += new System.EventHandler(this.buttonControllerShift_Click);
			// 
			// buttonReceive
			// 
			this.buttonReceive.Location = new System.Drawing.Point(8, 23);
			this.buttonReceive.Name = "buttonReceive";
			this.buttonReceive.Size = new System.Drawing.Size(72, 40);
			this.buttonReceive.TabIndex = 23;
			this.buttonReceive.Text = "Start Learn Mode";
			this.buttonReceive.Click += new System.EventHandler(this.buttonReceive_Click);
			// 
			// groupBoxOptionalAssignment
			// 
			this.groupBoxOptionalAssignment.Controls.Add(this.buttonEnableOptionalAssignment);
			this.groupBoxOptionalAssignment.Controls.Add(this.select_None);
			this.groupBoxOptionalAssignment.Controls.Add(this.select_SUC);
			this.groupBoxOptionalAssignment.Controls.Add(this.select_SIS);
			this.groupBoxOptionalAssignment.Location = new System.Drawing.Point(248, 15);
			this.groupBoxOptionalAssignment.Name = "groupBoxOptionalAssignment";
			this.groupBoxOptionalAssignment.Size = new System.Drawing.Size(144, 121);
			this.groupBoxOptionalAssignment.TabIndex = 29;
			this.groupBoxOptionalAssignment.TabStop = false;
			this.groupBoxOptionalAssignment.Text = "Network Role Options";
			// 
			// buttonEnableOptionalAssignment
			// 
			this.buttonEnableOptionalAssignment.Location = new System.Drawing.Point(8, 32);
			this.buttonEnableOptionalAssignment.Name = "buttonEnableOptionalAssignment";
			this.buttonEnableOptionalAssignment.Size = new System.Drawing.Size(64, 48);
			this.buttonEnableOptionalAssignment.TabIndex = 0;
			this.buttonEnableOptionalAssignment.Text = "Assign to this Node ";
			this.buttonEnableOptionalAssignment.Click += new System.EventHandler(this.buttonEnableOptionalAssignment_Click);
			// 
			// select_None
			// 
			this.select_None.Location = new System.Drawing.Point(80, 72);
			this.select_None.Name = "select_None";
			this.select_None.Size = new System.Drawing.Size(56, 16);
			this.select_None.TabIndex = 21;
			this.select_None.Text = "None";
			this.select_None.CheckedChanged += new System.EventHandler(this.select_SIS_CheckedChanged);
			// 
			// select_SUC
			// 
			this.select_SUC.Location = new System.Drawing.Point(80, 24);
			this.select_SUC.Name = "select_SUC";
			this.select_SUC.Size = new System.Drawing.Size(48, 16);
			this.select_SUC.TabIndex = 20;
			this.select_SUC.Text = "SUC";
			this.select_SUC.CheckedChanged += new System.EventHandler(this.select_SIS_CheckedChanged);
			// 
			// select_SIS
			// 
			this.select_SIS.Location = new System.Drawing.Point(80, 48);
			this.select_SIS.Name = "select_SIS";
			this.select_SIS.Size = new System.Drawing.Size(48, 16);
			this.select_SIS.TabIndex = 19;
			this.select_SIS.TabStop = true;
			this.select_SIS.Text = "SIS";
			this.select_SIS.CheckedChanged += new System.EventHandler(this.select_SIS_CheckedChanged);
			// 
			// tabPageThermostat
			// 
			this.tabPageThermostat.Controls.Add(this.thermostatStatus);
			this.tabPageThermostat.Controls.Add(this.groupBox1);
			this.tabPageThermostat.Controls.Add(this.groupBox2);
			this.tabPageThermostat.Location = new System.Drawing.Point(4, 22);
			this.tabPageThermostat.Name = "tabPageThermostat";
			this.tabPageThermostat.Size = new System.Drawing.Size(392, 203);
			this.tabPageThermostat.TabIndex = 12;
			this.tabPageThermostat.Text = "Thermostat";
			this.tabPageThermostat.UseVisualStyleBackColor = true;
			// 
			// thermostatStatus
			// 
			this.thermostatStatus.Location = new System.Drawing.Point(7, 185);
			this.thermostatStatus.Name = "thermostatStatus";
			this.thermostatStatus.Size = new System.Drawing.Size(381, 16);
			this.thermostatStatus.TabIndex = 26;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.wakeupIntervalThermostatComboBox);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.thermostatWakeUp);
			this.groupBox1.Controls.Add(this.labelLastWakeUpThermostat);
			this.groupBox1.Controls.Add(this.labelNextWakeUpThermostat);
			this.groupBox1.Controls.Add(this.thermostatBatteryLabel);
			this.groupBox1.Location = new System.Drawing.Point(10, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 80);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Wakeup";
			// 
			// wakeupIntervalThermostatComboBox
			// 
			this.wakeupIntervalThermostatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.wakeupIntervalThermostatComboBox.FormattingEnabled = true;
			this.wakeupIntervalThermostatComboBox.Items.AddRange(new object[] {
            "5 min",
            "10 min",
            "15 min",
            "30 min",
            "1h"});
			this.wakeupIntervalThermostatComboBox.Location = new System.Drawing.Point(305, 16);
			this.wakeupIntervalThermostatComboBox.Name = "wakeupIntervalThermostatComboBox";
			this.wakeupIntervalThermostatComboBox.Size = new System.Drawing.Size(57, 21);
			this.wakeupIntervalThermostatComboBox.TabIndex = 37;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(6, 18);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(74, 13);
			this.label15.TabIndex = 36;
			this.label15.Text = "Last Wakeup:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 56);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(72, 13);
			this.label13.TabIndex = 31;
			this.label13.Text = "Battery Level:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(6, 37);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(76, 13);
			this.label14.TabIndex = 35;
			this.label14.Text = "Next Wakeup:";
			// 
			// thermostatWakeUp
			// 
			this.thermostatWakeUp.Location = new System.Drawing.Point(220, 15);
			this.thermostatWakeUp.Name = "thermostatWakeUp";
			this.thermostatWakeUp.Size = new System.Drawing.Size(79, 23);
			this.thermostatWakeUp.TabIndex = 0;
			this.thermostatWakeUp.Text = "Set Interval";
			this.thermostatWakeUp.UseVisualStyleBackColor = true;
			this.thermostatWakeUp.Click += new System.EventHandler(this.thermostatWakeUp_Click);
			// 
			// labelLastWakeUpThermostat
			// 
			this.labelLastWakeUpThermostat.AutoSize = true;
			this.labelLastWakeUpThermostat.Location = new System.Drawing.Point(89, 18);
			this.labelLastWakeUpThermostat.Name = "labelLastWakeUpThermostat";
			this.labelLastWakeUpThermostat.Size = new System.Drawing.Size(24, 13);
			this.labelLastWakeUpThermostat.TabIndex = 23;
			this.labelLastWakeUpThermostat.Text = "n/a";
			// 
			// labelNextWakeUpThermostat
			// 
			this.labelNextWakeUpThermostat.AutoSize = true;
			this.labelNextWakeUpThermostat.Location = new System.Drawing.Point(89, 37);
			this.labelNextWakeUpThermostat.Name = "labelNextWakeUpThermostat";
			this.labelNextWakeUpThermostat.Size = new System.Drawing.Size(24, 13);
			this.labelNextWakeUpThermostat.TabIndex = 24;
			this.labelNextWakeUpThermostat.Text = "n/a";
			// 
			// thermostatBatteryLabel
			// 
			this.thermostatBatteryLabel.AutoSize = true;
			this.thermostatBatteryLabel.Location = new System.Drawing.Point(89, 56);
			this.thermostatBatteryLabel.Name = "thermostatBatteryLabel";
			this.thermostatBatteryLabel.Size = new System.Drawing.Size(24, 13);
			this.thermostatBatteryLabel.TabIndex = 32;
			this.thermostatBatteryLabel.Text = "n/a";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.thermostatOverrideLabel);
			this.groupBox2.Controls.Add(this.thermostatOverrideNone);
			this.groupBox2.Controls.Add(this.thermostatOverrideEnergySaving);
			this.groupBox2.Controls.Add(this.thermostatDayCombo);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.buttonThermostatSchedule);
			this.groupBox2.Controls.Add(this.thermostatOverrideHeating);
			this.groupBox2.Location = new System.Drawing.Point(10, 89);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(370, 91);
			this.groupBox2.TabIndex = 38;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Override and Schedule";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(145, 23);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(69, 13);
			this.label16.TabIndex = 36;
			this.label16.Text = "Set Override:";
			// 
			// thermostatOverrideLabel
			// 
			this.thermostatOverrideLabel.Location = new System.Drawing.Point(105, 19);
			this.thermostatOverrideLabel.Name = "thermostatOverrideLabel";
			this.thermostatOverrideLabel.Size = new System.Drawing.Size(31, 16);
			this.thermostatOverrideLabel.TabIndex = 30;
			// 
			// thermostatOverrideNone
			// 
			this.thermostatOverrideNone.Image = global::ZWavePCController.Properties.Resources.clock;
			this.thermostatOverrideNone.Location = new System.Drawing.Point(220, 18);
			this.thermostatOverrideNone.Name = "thermostatOverrideNone";
			this.thermostatOverrideNone.Size = new System.Drawing.Size(30, 23);
			this.thermostatOverrideNone.TabIndex = 35;
			this.thermostatOverrideNone.UseVisualStyleBackColor = true;
			this.thermostatOverrideNone.Click += new System.EventHandler(this.thermostatOverrideNone_Click);
			// 
			// thermostatOverrideEnergySaving
			// 
			this.thermostatOverrideEnergySaving.Image = global::ZWavePCController.Properties.Resources.star;
			this.thermostatOverrideEnergySaving.Location = new System.Drawing.Point(292, 18);
			this.thermostatOverrideEnergySaving.Name = "thermostatOverrideEnergySaving";
			this.thermostatOverrideEnergySaving.Size = new System.Drawing.Size(30, 23);
			this.thermostatOverrideEnergySaving.TabIndex = 34;
			this.thermostatOverrideEnergySaving.UseVisualStyleBackColor = true;
			this.thermostatOverrideEnergySaving.Click += new System.EventHandler(this.thermostatOverrideEnergySaving_Click);
			// 
			// thermostatDayCombo
			// 
			this.thermostatDayCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.thermostatDayCombo.FormattingEnabled = true;
			this.thermostatDayCombo.Location = new System.Drawing.Point(148, 54);
			this.thermostatDayCombo.Name = "thermostatDayCombo";
			this.thermostatDayCombo.Size = new System.Drawing.Size(100, 21);
			this.thermostatDayCombo.TabIndex = 28;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 23);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(87, 13);
			this.label12.TabIndex = 29;
			this.label12.Text = "Current Override:";
			// 
			// buttonThermostatSchedule
			// 
			this.buttonThermostatSchedule.Location = new System.Drawing.Point(6, 53);
			this.buttonThermostatSchedule.Name = "buttonThermostatSchedule";
			this.buttonThermostatSchedule.Size = new System.Drawing.Size(130, 23);
			this.buttonThermostatSchedule.TabIndex = 27;
			this.buttonThermostatSchedule.Text = "Change Schedule For:";
			this.buttonThermostatSchedule.UseVisualStyleBackColor = true;
			this.buttonThermostatSchedule.Click += new System.EventHandler(this.buttonThermostatSchedule_Click);
			// 
			// thermostatOverrideHeating
			// 
			this.thermostatOverrideHeating.Image = global::ZWavePCController.Properties.Resources.sun;
			this.thermostatOverrideHeating.Location = new System.Drawing.Point(256, 18);
			this.thermostatOverrideHeating.Name = "thermostatOverrideHeating";
			this.thermostatOverrideHeating.Size = new System.Drawing.Size(30, 23);
			this.thermostatOverrideHeating.TabIndex = 33;
			this.thermostatOverrideHeating.UseVisualStyleBackColor = true;
			this.thermostatOverrideHeating.Click += new System.EventHandler(this.thermostatOverrideHeating_Click);
			// 
			// tabPageMeter
			// 
			this.tabPageMeter.Controls.Add(this.meterLogFileBrowse);
			this.tabPageMeter.Controls.Add(this.meterLogFileEdit);
			this.tabPageMeter.Controls.Add(this.meterLogFileCheck);
			this.tabPageMeter.Controls.Add(this.meterUpdateIntervalCombo);
			this.tabPageMeter.Controls.Add(this.label23);
			this.tabPageMeter.Controls.Add(this.meterCalibTimeText);
			this.tabPageMeter.Controls.Add(this.label10);
			this.tabPageMeter.Controls.Add(this.label11);
			this.tabPageMeter.Controls.Add(this.meterCalibValueText);
			this.tabPageMeter.Controls.Add(this.label9);
			this.tabPageMeter.Controls.Add(this.label8);
			this.tabPageMeter.Controls.Add(this.meterCalibrateButton);
			this.tabPageMeter.Controls.Add(this.resetMeterButton);
			this.tabPageMeter.Controls.Add(this.meterOffButton);
			this.tabPageMeter.Controls.Add(this.meterOnButton);
			this.tabPageMeter.Controls.Add(this.stopMeterTimerButton);
			this.tabPageMeter.Controls.Add(this.startMeterTimerButton);
			this.tabPageMeter.Controls.Add(this.updateMeterButton);
			this.tabPageMeter.Controls.Add(this.wattHoursMeterUnitLabel);
			this.tabPageMeter.Controls.Add(this.wattHoursMeterLabel);
			this.tabPageMeter.Controls.Add(this.wattMeterUnitLabel);
			this.tabPageMeter.Controls.Add(this.wattMeterLabel);
			this.tabPageMeter.Controls.Add(this.wattMeterAnalog);
			this.tabPageMeter.Location = new System.Drawing.Point(4, 22);
			this.tabPageMeter.Name = "tabPageMeter";
			this.tabPageMeter.Size = new System.Drawing.Size(392, 203);
			this.tabPageMeter.TabIndex = 10;
			this.tabPageMeter.Text = "Meter";
			this.tabPageMeter.UseVisualStyleBackColor = true;
			// 
			// meterCalibTimeText
			// 
			this.meterCalibTimeText.Location = new System.Drawing.Point(246, 153);
			this.meterCalibTimeText.MaxLength = 6;
			this.meterCalibTimeText.Name = "meterCalibTimeText";
			this.meterCalibTimeText.Size = new System.Drawing.Size(50, 20);
			this.meterCalibTimeText.TabIndex = 18;
			this.meterCalibTimeText.TextChanged += new System.EventHandler(this.meterCalibTimeText_TextChanged);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(302, 156);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 13);
			this.label10.TabIndex = 17;
			this.label10.Text = "Seconds";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(210, 156);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(33, 13);
			this.label11.TabIndex = 16;
			this.label11.Text = "Time:";
			// 
			// meterCalibValueText
			// 
			this.meterCalibValueText.Location = new System.Drawing.Point(116, 153);
			this.meterCalibValueText.MaxLength = 6;
			this.meterCalibValueText.Name = "meterCalibValueText";
			this.meterCalibValueText.Size = new System.Drawing.Size(50, 20);
			this.meterCalibValueText.TabIndex = 15;
			this.meterCalibValueText.TextChanged += new System.EventHandler(this.meterCalibValueText_TextChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(172, 156);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(30, 13);
			this.label9.TabIndex = 14;
			this.label9.Text = "Watt";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(77, 156);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(37, 13);
			this.label8.TabIndex = 13;
			this.label8.Text = "Value:";
			// 
			// meterCalibrateButton
			// 
			this.meterCalibrateButton.Location = new System.Drawing.Point(11, 152);
			this.meterCalibrateButton.Name = "meterCalibrateButton";
			this.meterCalibrateButton.Size = new System.Drawing.Size(60, 23);
			this.meterCalibrateButton.TabIndex = 12;
			this.meterCalibrateButton.Text = "Calibrate";
			this.meterCalibrateButton.UseVisualStyleBackColor = true;
			this.meterCalibrateButton.Click += new System.EventHandler(this.meterCalibrateButton_Click);
			// 
			// resetMeterButton
			// 
			this.resetMeterButton.Location = new System.Drawing.Point(320, 48);
			this.resetMeterButton.Name = "resetMeterButton";
			this.resetMeterButton.Size = new System.Drawing.Size(60, 23);
			this.resetMeterButton.TabIndex = 11;
			this.resetMeterButton.Text = "Reset";
			this.resetMeterButton.UseVisualStyleBackColor = true;
			this.resetMeterButton.Click += new System.EventHandler(this.resetMeterButton_Click);
			// 
			// meterOffButton
			// 
			this.meterOffButton.Location = new System.Drawing.Point(320, 126);
			this.meterOffButton.Name = "meterOffButton";
			this.meterOffButton.Size = new System.Drawing.Size(60, 23);
			this.meterOffButton.TabIndex = 10;
			this.meterOffButton.Text = "Off";
			this.meterOffButton.UseVisualStyleBackColor = true;
			this.meterOffButton.Click += new System.EventHandler(this.meterOffButton_Click);
			// 
			// meterOnButton
			// 
			this.meterOnButton.Location = new System.Drawing.Point(254, 126);
			this.meterOnButton.Name = "meterOnButton";
			this.meterOnButton.Size = new System.Drawing.Size(60, 23);
			this.meterOnButton.TabIndex = 9;
			this.meterOnButton.Text = "On";
			this.meterOnButton.UseVisualStyleBackColor = true;
			this.meterOnButton.Click += new System.EventHandler(this.meterOnButton_Click);
			// 
			// stopMeterTimerButton
			// 
			this.stopMeterTimerButton.Enabled = false;
			this.stopMeterTimerButton.Location = new System.Drawing.Point(320, 74);
			this.stopMeterTimerButton.Name = "stopMeterTimerButton";
			this.stopMeterTimerButton.Size = new System.Drawing.Size(60, 23);
			this.stopMeterTimerButton.TabIndex = 8;
			this.stopMeterTimerButton.Text = "Stop";
			this.stopMeterTimerButton.UseVisualStyleBackColor = true;
			this.stopMeterTimerButton.Click += new System.EventHandler(this.stopMeterTimerButton_Click);
			// 
			// startMeterTimerButton
			// 
			this.startMeterTimerButton.Location = new System.Drawing.Point(254, 74);
			this.startMeterTimerButton.Name = "startMeterTimerButton";
			this.startMeterTimerButton.Size = new System.Drawing.Size(60, 23);
			this.startMeterTimerButton.TabIndex = 7;
			this.startMeterTimerButton.Text = "Start";
			this.startMeterTimerButton.UseVisualStyleBackColor = true;
			this.startMeterTimerButton.Click += new System.EventHandler(this.startMeterTimerButton_Click);
			// 
			// updateMeterButton
			// 
			this.updateMeterButton.Location = new System.Drawing.Point(254, 47);
			this.updateMeterButton.Name = "updateMeterButton";
			this.updateMeterButton.Size = new System.Drawing.Size(60, 23);
			this.updateMeterButton.TabIndex = 6;
			this.updateMeterButton.Text = "Update";
			this.updateMeterButton.UseVisualStyleBackColor = true;
			this.updateMeterButton.Click += new System.EventHandler(this.updateMeterButton_Click);
			// 
			// wattHoursMeterUnitLabel
			// 
			this.wattHoursMeterUnitLabel.AutoSize = true;
			this.wattHoursMeterUnitLabel.Location = new System.Drawing.Point(345, 30);
			this.wattHoursMeterUnitLabel.Name = "wattHoursMeterUnitLabel";
			this.wattHoursMeterUnitLabel.Size = new System.Drawing.Size(24, 13);
			this.wattHoursMeterUnitLabel.TabIndex = 4;
			this.wattHoursMeterUnitLabel.Text = "Wh";
			// 
			// wattHoursMeterLabel
			// 
			this.wattHoursMeterLabel.Location = new System.Drawing.Point(249, 30);
			this.wattHoursMeterLabel.Name = "wattHoursMeterLabel";
			this.wattHoursMeterLabel.Size = new System.Drawing.Size(80, 16);
			this.wattHoursMeterLabel.TabIndex = 3;
			this.wattHoursMeterLabel.Text = "0";
			this.wattHoursMeterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// wattMeterUnitLabel
			// 
			this.wattMeterUnitLabel.AutoSize = true;
			this.wattMeterUnitLabel.Location = new System.Drawing.Point(345, 12);
			this.wattMeterUnitLabel.Name = "wattMeterUnitLabel";
			this.wattMeterUnitLabel.Size = new System.Drawing.Size(30, 13);
			this.wattMeterUnitLabel.TabIndex = 2;
			this.wattMeterUnitLabel.Text = "Watt";
			// 
			// wattMeterLabel
			// 
			this.wattMeterLabel.Location = new System.Drawing.Point(249, 12);
			this.wattMeterLabel.Name = "wattMeterLabel";
			this.wattMeterLabel.Size = new System.Drawing.Size(80, 16);
			this.wattMeterLabel.TabIndex = 1;
			this.wattMeterLabel.Text = "0";
			this.wattMeterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// wattMeterAnalog
			// 
			this.wattMeterAnalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wattMeterAnalog.FrameColor = System.Drawing.Color.Black;
			this.wattMeterAnalog.FramePadding = new System.Windows.Forms.Padding(2);
			this.wattMeterAnalog.InternalPadding = new System.Windows.Forms.Padding(5, 5, 5, 10);
			this.wattMeterAnalog.Location = new System.Drawing.Point(11, 12);
			this.wattMeterAnalog.MaxValue = 2000F;
			this.wattMeterAnalog.MinValue = 0F;
			this.wattMeterAnalog.Name = "wattMeterAnalog";
			this.wattMeterAnalog.Size = new System.Drawing.Size(232, 134);
			this.wattMeterAnalog.TabIndex = 0;
			this.wattMeterAnalog.Text = "Watt";
			this.wattMeterAnalog.TickLargeFrequency = 250F;
			this.wattMeterAnalog.TickSmallFrequency = 50F;
			this.wattMeterAnalog.TickStartAngle = 0F;
			this.wattMeterAnalog.TickTinyFrequency = 1F;
			this.wattMeterAnalog.TickTinySize = 3F;
			this.wattMeterAnalog.Value = 0F;
			// 
			// tabPageFirmware
			// 
			this.tabPageFirmware.Controls.Add(this.forceUpdateCheck);
			this.tabPageFirmware.Controls.Add(this.deviceInfoAddLabel);
			this.tabPageFirmware.Controls.Add(this.deviceInfoButton);
			this.tabPageFirmware.Controls.Add(this.deviceInfoLabel);
			this.tabPageFirmware.Controls.Add(this.firmwareInfoLabel);
			this.tabPageFirmware.Controls.Add(this.label18);
			this.tabPageFirmware.Controls.Add(this.firmwareUpgradeProgressBar);
			this.tabPageFirmware.Controls.Add(this.firmwareUpdateOffset);
			this.tabPageFirmware.Controls.Add(this.firmwareUpdateStatusLabel);
			this.tabPageFirmware.Controls.Add(this.firmwareInfoButton);
			this.tabPageFirmware.Controls.Add(this.label7);
			this.tabPageFirmware.Controls.Add(this.firmwareUpdateButton);
			this.tabPageFirmware.Controls.Add(this.firmwareBrowseButton);
			this.tabPageFirmware.Controls.Add(this.label6);
			this.tabPageFirmware.Controls.Add(this.firmwareFileBox);
			this.tabPageFirmware.Location = new System.Drawing.Point(4, 22);
			this.tabPageFirmware.Name = "tabPageFirmware";
			this.tabPageFirmware.Size = new System.Drawing.Size(392, 203);
			this.tabPageFirmware.TabIndex = 11;
			this.tabPageFirmware.Text = "Firmware";
			this.tabPageFirmware.UseVisualStyleBackColor = true;
			// 
			// forceUpdateCheck
			// 
			this.forceUpdateCheck.AutoSize = true;
			this.forceUpdateCheck.Location = new System.Drawing.Point(305, 118);
			this.forceUpdateCheck.Name = "forceUpdateCheck";
			this.forceUpdateCheck.Size = new System.Drawing.Size(81, 17);
			this.forceUpdateCheck.TabIndex = 15;
			this.forceUpdateCheck.Text = "Skip Check";
			this.forceUpdateCheck.UseVisualStyleBackColor = true;
			// 
			// deviceInfoAddLabel
			// 
			this.deviceInfoAddLabel.Location = new System.Drawing.Point(89, 60);
			this.deviceInfoAddLabel.Name = "deviceInfoAddLabel";
			this.deviceInfoAddLabel.Size = new System.Drawing.Size(210, 32);
			this.deviceInfoAddLabel.TabIndex = 14;
			// 
			// deviceInfoButton
			// 
			this.deviceInfoButton.Location = new System.Drawing.Point(305, 38);
			this.deviceInfoButton.Name = "deviceInfoButton";
			this.deviceInfoButton.Size = new System.Drawing.Size(75, 23);
			this.deviceInfoButton.TabIndex = 13;
			this.deviceInfoButton.Text = "Refresh";
			this.deviceInfoButton.UseVisualStyleBackColor = true;
			this.deviceInfoButton.Click += new System.EventHandler(this.deviceInfoButton_Click);
			// 
			// deviceInfoLabel
			// 
			this.deviceInfoLabel.Location = new System.Drawing.Point(89, 43);
			this.deviceInfoLabel.Name = "deviceInfoLabel";
			this.deviceInfoLabel.Size = new System.Drawing.Size(210, 16);
			this.deviceInfoLabel.TabIndex = 12;
			// 
			// firmwareInfoLabel
			// 
			this.firmwareInfoLabel.Location = new System.Drawing.Point(89, 18);
			this.firmwareInfoLabel.Name = "firmwareInfoLabel";
			this.firmwareInfoLabel.Size = new System.Drawing.Size(210, 16);
			this.firmwareInfoLabel.TabIndex = 11;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(4, 43);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(62, 13);
			this.label18.TabIndex = 10;
			this.label18.Text = "Device Info";
			// 
			// firmwareUpgradeProgressBar
			// 
			this.firmwareUpgradeProgressBar.Location = new System.Drawing.Point(89, 138);
			this.firmwareUpgradeProgressBar.Name = "firmwareUpgradeProgressBar";
			this.firmwareUpgradeProgressBar.Size = new System.Drawing.Size(210, 23);
			this.firmwareUpgradeProgressBar.TabIndex = 9;
			// 
			// firmwareUpdateOffset
			// 
			this.firmwareUpdateOffset.AutoSize = true;
			this.firmwareUpdateOffset.Checked = true;
			this.firmwareUpdateOffset.CheckState = System.Windows.Forms.CheckState.Checked;
			this.firmwareUpdateOffset.Location = new System.Drawing.Point(89, 118);
			this.firmwareUpdateOffset.Name = "firmwareUpdateOffset";
			this.firmwareUpdateOffset.Size = new System.Drawing.Size(193, 17);
			this.firmwareUpdateOffset.TabIndex = 8;
			this.firmwareUpdateOffset.Text = "Skip Boot Loader until Offset 0x400";
			this.firmwareUpdateOffset.UseVisualStyleBackColor = true;
			// 
			// firmwareUpdateStatusLabel
			// 
			this.firmwareUpdateStatusLabel.Location = new System.Drawing.Point(4, 166);
			this.firmwareUpdateStatusLabel.Name = "firmwareUpdateStatusLabel";
			this.firmwareUpdateStatusLabel.Size = new System.Drawing.Size(376, 32);
			this.firmwareUpdateStatusLabel.TabIndex = 7;
			this.firmwareUpdateStatusLabel.Text = "Please select a firmware file";
			// 
			// firmwareInfoButton
			// 
			this.firmwareInfoButton.Location = new System.Drawing.Point(305, 13);
			this.firmwareInfoButton.Name = "firmwareInfoButton";
			this.firmwareInfoButton.Size = new System.Drawing.Size(75, 23);
			this.firmwareInfoButton.TabIndex = 6;
			this.firmwareInfoButton.Text = "Refresh";
			this.firmwareInfoButton.UseVisualStyleBackColor = true;
			this.firmwareInfoButton.Click += new System.EventHandler(this.firmwareInfoButton_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(4, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 13);
			this.label7.TabIndex = 4;
			this.label7.Text = "Firmware Info";
			// 
			// firmwareUpdateButton
			// 
			this.firmwareUpdateButton.Enabled = false;
			this.firmwareUpdateButton.Location = new System.Drawing.Point(305, 138);
			this.firmwareUpdateButton.Name = "firmwareUpdateButton";
			this.firmwareUpdateButton.Size = new System.Drawing.Size(75, 23);
			this.firmwareUpdateButton.TabIndex = 3;
			this.firmwareUpdateButton.Text = "Update";
			this.firmwareUpdateButton.UseVisualStyleBackColor = true;
			this.firmwareUpdateButton.Click += new System.EventHandler(this.firmwareUpdateButton_Click);
			// 
			// firmwareBrowseButton
			// 
			this.firmwareBrowseButton.Location = new System.Drawing.Point(305, 91);
			this.firmwareBrowseButton.Name = "firmwareBrowseButton";
			this.firmwareBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.firmwareBrowseButton.TabIndex = 2;
			this.firmwareBrowseButton.Text = "Browse...";
			this.firmwareBrowseButton.UseVisualStyleBackColor = true;
			this.firmwareBrowseButton.Click += new System.EventHandler(this.firmwareBrowseButton_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(4, 96);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 13);
			this.label6.TabIndex = 1;
			this.label6.Text = "Firmware File";
			// 
			// firmwareFileBox
			// 
			this.firmwareFileBox.Location = new System.Drawing.Point(89, 93);
			this.firmwareFileBox.Name = "firmwareFileBox";
			this.firmwareFileBox.ReadOnly = true;
			this.firmwareFileBox.Size = new System.Drawing.Size(210, 20);
			this.firmwareFileBox.TabIndex = 0;
			// 
			// tabPageDebug
			// 
			this.tabPageDebug.Controls.Add(this.buttonClear);
			this.tabPageDebug.Controls.Add(this.richTextBoxSerialRxed);
			this.tabPageDebug.Controls.Add(this.textBoxSerialTxed);
			this.tabPageDebug.Controls.Add(this.buttonSendMeterCmd);
			this.tabPageDebug.Controls.Add(this.labelSerialValue);
			this.tabPageDebug.Controls.Add(this.labelSerialCommand);
			this.tabPageDebug.Controls.Add(this.labelSerialRxed);
			this.tabPageDebug.Location = new System.Drawing.Point(4, 22);
			this.tabPageDebug.Name = "tabPageDebug";
			this.tabPageDebug.Size = new System.Drawing.Size(392, 203);
			this.tabPageDebug.TabIndex = 9;
			this.tabPageDebug.Text = "Debug";
			this.tabPageDebug.UseVisualStyleBackColor = true;
			// 
			// buttonClear
			// 
			this.buttonClear.Location = new System.Drawing.Point(11, 117);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(53, 32);
			this.buttonClear.TabIndex = 29;
			this.buttonClear.Text = "Clear";
			this.buttonClear.UseVisualStyleBackColor = true;
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// richTextBoxSerialRxed
			// 
			this.richTextBoxSerialRxed.Location = new System.Drawing.Point(72, 75);
			this.richTextBoxSerialRxed.MaxLength = 2000;
			this.richTextBoxSerialRxed.Name = "richTextBoxSerialRxed";
			this.richTextBoxSerialRxed.Size = new System.Drawing.Size(296, 74);
			this.richTextBoxSerialRxed.TabIndex = 28;
			this.richTextBoxSerialRxed.Text = "";
			// 
			// textBoxSerialTxed
			// 
			this.textBoxSerialTxed.Location = new System.Drawing.Point(72, 11);
			this.textBoxSerialTxed.Name = "textBoxSerialTxed";
			this.textBoxSerialTxed.Size = new System.Drawing.Size(296, 20);
			this.textBoxSerialTxed.TabIndex = 27;
			// 
			// buttonSendMeterCmd
			// 
			this.buttonSendMeterCmd.Location = new System.Drawing.Point(312, 37);
			this.buttonSendMeterCmd.Name = "buttonSendMeterCmd";
			this.buttonSendMeterCmd.Size = new System.Drawing.Size(56, 32);
			this.buttonSendMeterCmd.TabIndex = 26;
			this.buttonSendMeterCmd.Text = "Send";
			this.buttonSendMeterCmd.Click += new System.EventHandler(this.buttonSendMeterCmd_Click);
			// 
			// labelSerialValue
			// 
			this.labelSerialValue.Location = new System.Drawing.Point(8, 75);
			this.labelSerialValue.Name = "labelSerialValue";
			this.labelSerialValue.Size = new System.Drawing.Size(48, 16);
			this.labelSerialValue.TabIndex = 11;
			this.labelSerialValue.Text = "Value";
			// 
			// labelSerialCommand
			// 
			this.labelSerialCommand.Location = new System.Drawing.Point(8, 11);
			this.labelSerialCommand.Name = "labelSerialCommand";
			this.labelSerialCommand.Size = new System.Drawing.Size(56, 20);
			this.labelSerialCommand.TabIndex = 8;
			this.labelSerialCommand.Text = "Command";
			// 
			// labelSerialRxed
			// 
			this.labelSerialRxed.Location = new System.Drawing.Point(72, 152);
			this.labelSerialRxed.Name = "labelSerialRxed";
			this.labelSerialRxed.Size = new System.Drawing.Size(296, 15);
			this.labelSerialRxed.TabIndex = 25;
			// 
			// tabPageCmdClass
			// 
			this.tabPageCmdClass.Controls.Add(this.buttonSendCmd);
			this.tabPageCmdClass.Controls.Add(this.textBoxVal);
			this.tabPageCmdClass.Controls.Add(this.labelVal);
			this.tabPageCmdClass.Controls.Add(this.comboBoxCmd);
			this.tabPageCmdClass.Controls.Add(this.labelCmd);
			this.tabPageCmdClass.Controls.Add(this.labelCls);
			this.tabPageCmdClass.Controls.Add(this.comboBoxCls);
			this.tabPageCmdClass.Controls.Add(this.labelCmdClassRxed);
			this.tabPageCmdClass.Location = new System.Drawing.Point(4, 22);
			this.tabPageCmdClass.Name = "tabPageCmdClass";
			this.tabPageCmdClass.Size = new System.Drawing.Size(392, 203);
			this.tabPageCmdClass.TabIndex = 3;
			this.tabPageCmdClass.Text = "Cmd Class";
			this.tabPageCmdClass.UseVisualStyleBackColor = true;
			// 
			// buttonSendCmd
			// 
			this.buttonSendCmd.Location = new System.Drawing.Point(296, 80);
			this.buttonSendCmd.Name = "buttonSendCmd";
			this.buttonSendCmd.Size = new System.Drawing.Size(56, 32);
			this.buttonSendCmd.TabIndex = 13;
			this.buttonSendCmd.Text = "Send";
			this.buttonSendCmd.Click += new System.EventHandler(this.buttonSendCmd_Click);
			// 
			// textBoxVal
			// 
			this.textBoxVal.Location = new System.Drawing.Point(72, 91);
			this.textBoxVal.Name = "textBoxVal";
			this.textBoxVal.Size = new System.Drawing.Size(168, 20);
			this.textBoxVal.TabIndex = 12;
			this.textBoxVal.TextChanged += new System.EventHandler(this.textBoxVal_TextChanged);
			// 
			// labelVal
			// 
			this.labelVal.Location = new System.Drawing.Point(8, 91);
			this.labelVal.Name = "labelVal";
			this.labelVal.Size = new System.Drawing.Size(48, 16);
			this.labelVal.TabIndex = 11;
			this.labelVal.Text = "Value";
			// 
			// comboBoxCmd
			// 
			this.comboBoxCmd.Location = new System.Drawing.Point(72, 51);
			this.comboBoxCmd.Name = "comboBoxCmd";
			this.comboBoxCmd.Size = new System.Drawing.Size(296, 21);
			this.comboBoxCmd.TabIndex = 10;
			// 
			// labelCmd
			// 
			this.labelCmd.Location = new System.Drawing.Point(8, 51);
			this.labelCmd.Name = "labelCmd";
			this.labelCmd.Size = new System.Drawing.Size(56, 32);
			this.labelCmd.TabIndex = 9;
			this.labelCmd.Text = "Command Name";
			// 
			// labelCls
			// 
			this.labelCls.Location = new System.Drawing.Point(8, 11);
			this.labelCls.Name = "labelCls";
			this.labelCls.Size = new System.Drawing.Size(56, 24);
			this.labelCls.TabIndex = 8;
			this.labelCls.Text = "Command Classes";
			// 
			// comboBoxCls
			// 
			this.comboBoxCls.Location = new System.Drawing.Point(72, 11);
			this.comboBoxCls.Name = "comboBoxCls";
			this.comboBoxCls.Size = new System.Drawing.Size(296, 21);
			this.comboBoxCls.TabIndex = 7;
			this.comboBoxCls.SelectedIndexChanged += new System.EventHandler(this.comboBoxCls_SelectedIndexChanged);
			// 
			// labelCmdClassRxed
			// 
			this.labelCmdClassRxed.Location = new System.Drawing.Point(72, 120);
			this.labelCmdClassRxed.Name = "labelCmdClassRxed";
			this.labelCmdClassRxed.Size = new System.Drawing.Size(312, 52);
			this.labelCmdClassRxed.TabIndex = 25;
			// 
			// tabPageWakeUp
			// 
			this.tabPageWakeUp.Controls.Add(this.wakeupForceCheck);
			this.tabPageWakeUp.Controls.Add(this.labelBatteryStatusField);
			this.tabPageWakeUp.Controls.Add(this.labelBatteryStatus);
			this.tabPageWakeUp.Controls.Add(this.label1);
			this.tabPageWakeUp.Controls.Add(this.labelWakeUpTimeField);
			this.tabPageWakeUp.Controls.Add(this.labelWakeUpTime);
			this.tabPageWakeUp.Controls.Add(this.buttonWakeUpSet);
			this.tabPageWakeUp.Controls.Add(this.textBoxWakeupTime);
			this.tabPageWakeUp.Location = new System.Drawing.Point(4, 22);
			this.tabPageWakeUp.Name = "tabPageWakeUp";
			this.tabPageWakeUp.Size = new System.Drawing.Size(392, 203);
			this.tabPageWakeUp.TabIndex = 5;
			this.tabPageWakeUp.Text = "Wake Up";
			this.tabPageWakeUp.UseVisualStyleBackColor = true;
			// 
			// wakeupForceCheck
			// 
			this.wakeupForceCheck.AutoSize = true;
			this.wakeupForceCheck.Location = new System.Drawing.Point(123, 128);
			this.wakeupForceCheck.Name = "wakeupForceCheck";
			this.wakeupForceCheck.Size = new System.Drawing.Size(53, 17);
			this.wakeupForceCheck.TabIndex = 34;
			this.wakeupForceCheck.Text = "Force";
			this.wakeupForceCheck.UseVisualStyleBackColor = true;
			// 
			// labelBatteryStatusField
			// 
			this.labelBatteryStatusField.Location = new System.Drawing.Point(79, 26);
			this.labelBatteryStatusField.Name = "labelBatteryStatusField";
			this.labelBatteryStatusField.Size = new System.Drawing.Size(232, 16);
			this.labelBatteryStatusField.TabIndex = 33;
			// 
			// labelBatteryStatus
			// 
			this.labelBatteryStatus.Location = new System.Drawing.Point(10, 26);
			this.labelBatteryStatus.Name = "labelBatteryStatus";
			this.labelBatteryStatus.Size = new System.Drawing.Size(72, 16);
			this.labelBatteryStatus.TabIndex = 32;
			this.labelBatteryStatus.Text = "Last Event:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(221, 102);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 16);
			this.label1.TabIndex = 25;
			this.label1.Text = "min.";
			// 
			// labelWakeUpTimeField
			// 
			this.labelWakeUpTimeField.Location = new System.Drawing.Point(93, 62);
			this.labelWakeUpTimeField.Name = "labelWakeUpTimeField";
			this.labelWakeUpTimeField.Size = new System.Drawing.Size(152, 16);
			this.labelWakeUpTimeField.TabIndex = 22;
			// 
			// labelWakeUpTime
			// 
			this.labelWakeUpTime.Location = new System.Drawing.Point(10, 62);
			this.labelWakeUpTime.Name = "labelWakeUpTime";
			this.labelWakeUpTime.Size = new System.Drawing.Size(80, 16);
			this.labelWakeUpTime.TabIndex = 21;
			this.labelWakeUpTime.Text = "WakeUp Time:";
			// 
			// buttonWakeUpSet
			// 
			this.buttonWakeUpSet.Location = new System.Drawing.Point(13, 102);
			this.buttonWakeUpSet.Name = "buttonWakeUpSet";
			this.buttonWakeUpSet.Size = new System.Drawing.Size(104, 23);
			this.buttonWakeUpSet.TabIndex = 17;
			this.buttonWakeUpSet.Text = "Set WakeUp Time";
			this.buttonWakeUpSet.Click += new System.EventHandler(this.buttonWakeUpSet_Click);
			// 
			// textBoxWakeupTime
			// 
			this.textBoxWakeupTime.Location = new System.Drawing.Point(123, 102);
			this.textBoxWakeupTime.MaxLength = 6;
			this.textBoxWakeupTime.Name = "textBoxWakeupTime";
			this.textBoxWakeupTime.Size = new System.Drawing.Size(74, 20);
			this.textBoxWakeupTime.TabIndex = 16;
			this.textBoxWakeupTime.TextChanged += new System.EventHandler(this.textBoxWakeupTime_TextChanged);
			// 
			// tabPageConfiguration
			// 
			this.tabPageConfiguration.Controls.Add(this.labelValue);
			this.tabPageConfiguration.Controls.Add(this.textBoxConfigParam);
			this.tabPageConfiguration.Controls.Add(this.labelParam);
			this.tabPageConfiguration.Controls.Add(this.textBoxConfigValue);
			this.tabPageConfiguration.Controls.Add(this.buttonConfigSet);
			this.tabPageConfiguration.Location = new System.Drawing.Point(4, 22);
			this.tabPageConfiguration.Name = "tabPageConfiguration";
			this.tabPageConfiguration.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConfiguration.Size = new System.Drawing.Size(392, 203);
			this.tabPageConfiguration.TabIndex = 8;
			this.tabPageConfiguration.Text = "Configuration";
			this.tabPageConfiguration.UseVisualStyleBackColor = true;
			// 
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(12, 97);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(40, 16);
			this.labelValue.TabIndex = 29;
			this.labelValue.Text = "Value:";
			// 
			// textBoxConfigParam
			// 
			this.textBoxConfigParam.Location = new System.Drawing.Point(60, 65);
			this.textBoxConfigParam.MaxLength = 3;
			this.textBoxConfigParam.Name = "textBoxConfigParam";
			this.textBoxConfigParam.Size = new System.Drawing.Size(56, 20);
			this.textBoxConfigParam.TabIndex = 28;
			// 
			// labelParam
			// 
			this.labelParam.Location = new System.Drawing.Point(12, 65);
			this.labelParam.Name = "labelParam";
			this.labelParam.Size = new System.Drawing.Size(48, 16);
			this.labelParam.TabIndex = 27;
			this.labelParam.Text = "Parameter:";
			// 
			// textBoxConfigValue
			// 
			this.textBoxConfigValue.Location = new System.Drawing.Point(60, 97);
			this.textBoxConfigValue.MaxLength = 10;
			this.textBoxConfigValue.Name = "textBoxConfigValue";
			this.textBoxConfigValue.Size = new System.Drawing.Size(56, 20);
			this.textBoxConfigValue.TabIndex = 26;
			// 
			// buttonConfigSet
			// 
			this.buttonConfigSet.Location = new System.Drawing.Point(12, 25);
			this.buttonConfigSet.Name = "buttonConfigSet";
			this.buttonConfigSet.Size = new System.Drawing.Size(120, 23);
			this.buttonConfigSet.TabIndex = 25;
			this.buttonConfigSet.Text = "Configuration Set";
			this.buttonConfigSet.Click += new System.EventHandler(this.buttonConfigSet_Click);
			// 
			// tabPageAssociation
			// 
			this.tabPageAssociation.Controls.Add(this.chkAssignRoutes);
			this.tabPageAssociation.Controls.Add(this.listBoxAssociationGroups);
			this.tabPageAssociation.Controls.Add(this.listBoxAssociationInGroup);
			this.tabPageAssociation.Controls.Add(this.listBoxAssocSup);
			this.tabPageAssociation.Controls.Add(this.labelAssociationInGroup);
			this.tabPageAssociation.Controls.Add(this.labelGroups);
			this.tabPageAssociation.Controls.Add(this.labelAssociationSource);
			this.tabPageAssociation.Controls.Add(this.buttonGetAssociation);
			this.tabPageAssociation.Controls.Add(this.buttonRemoveAssociation);
			this.tabPageAssociation.Controls.Add(this.buttonAddAssociation);
			this.tabPageAssociation.Location = new System.Drawing.Point(4, 22);
			this.tabPageAssociation.Name = "tabPageAssociation";
			this.tabPageAssociation.Size = new System.Drawing.Size(392, 203);
			this.tabPageAssociation.TabIndex = 6;
			this.tabPageAssociation.Text = "Associations";
			this.tabPageAssociation.UseVisualStyleBackColor = true;
			// 
			// chkAssignRoutes
			// 
			this.chkAssignRoutes.Location = new System.Drawing.Point(224, 88);
			this.chkAssignRoutes.Name = "chkAssignRoutes";
			this.chkAssignRoutes.Size = new System.Drawing.Size(64, 24);
			this.chkAssignRoutes.TabIndex = 30;
			this.chkAssignRoutes.Text = "Assign Routes";
			// 
			// listBoxAssociationGroups
			// 
			this.listBoxAssociationGroups.Location = new System.Drawing.Point(84, 27);
			this.listBoxAssociationGroups.Name = "listBoxAssociationGroups";
			this.listBoxAssociationGroups.Size = new System.Drawing.Size(56, 82);
			this.listBoxAssociationGroups.Sorted = true;
			this.listBoxAssociationGroups.TabIndex = 29;
			this.listBoxAssociationGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxAssociationGroups_SelectedIndexChanged);
			// 
			// listBoxAssociationInGroup
			// 
			this.listBoxAssociationInGroup.Location = new System.Drawing.Point(148, 27);
			this.listBoxAssociationInGroup.Name = "listBoxAssociationInGroup";
			this.listBoxAssociationInGroup.Size = new System.Drawing.Size(56, 82);
			this.listBoxAssociationInGroup.Sorted = true;
			this.listBoxAssociationInGroup.TabIndex = 28;
			// 
			// listBoxAssocSup
			// 
			this.listBoxAssocSup.Location = new System.Drawing.Point(20, 27);
			this.listBoxAssocSup.Name = "listBoxAssocSup";
			this.listBoxAssocSup.Size = new System.Drawing.Size(56, 82);
			this.listBoxAssocSup.Sorted = true;
			this.listBoxAssocSup.TabIndex = 27;
			// 
			// labelAssociationInGroup
			// 
			this.labelAssociationInGroup.Location = new System.Drawing.Point(148, 11);
			this.labelAssociationInGroup.Name = "labelAssociationInGroup";
			this.labelAssociationInGroup.Size = new System.Drawing.Size(128, 16);
			this.labelAssociationInGroup.TabIndex = 26;
			this.labelAssociationInGroup.Text = "In Group:";
			// 
			// labelGroups
			// 
			this.labelGroups.Location = new System.Drawing.Point(92, 11);
			this.labelGroups.Name = "labelGroups";
			this.labelGroups.Size = new System.Drawing.Size(48, 16);
			this.labelGroups.TabIndex = 25;
			this.labelGroups.Text = "Groups:";
			// 
			// labelAssociationSource
			// 
			this.labelAssociationSource.Location = new System.Drawing.Point(28, 11);
			this.labelAssociationSource.Name = "labelAssociationSource";
			this.labelAssociationSource.Size = new System.Drawing.Size(48, 16);
			this.labelAssociationSource.TabIndex = 24;
			this.labelAssociationSource.Text = "Source:";
			// 
			// buttonGetAssociation
			// 
			this.buttonGetAssociation.Location = new System.Drawing.Point(292, 19);
			this.buttonGetAssociation.Name = "buttonGetAssociation";
			this.buttonGetAssociation.Size = new System.Drawing.Size(80, 32);
			this.buttonGetAssociation.TabIndex = 23;
			this.buttonGetAssociation.Text = "Get Associations";
			this.buttonGetAssociation.Click += new System.EventHandler(this.buttonGetAssociation_Click);
			// 
			// buttonRemoveAssociation
			// 
			this.buttonRemoveAssociation.Location = new System.Drawing.Point(292, 83);
			this.buttonRemoveAssociation.Name = "buttonRemoveAssociation";
			this.buttonRemoveAssociation.Size = new System.Drawing.Size(80, 32);
			this.buttonRemoveAssociation.TabIndex = 22;
			this.buttonRemoveAssociation.Text = "Remove Association";
			this.buttonRemoveAssociation.Click += new System.EventHandler(this.buttonRemoveAssociation_Click);
			// 
			// buttonAddAssociation
			// 
			this.buttonAddAssociation.Location = new System.Drawing.Point(292, 51);
			this.buttonAddAssociation.Name = "buttonAddAssociation";
			this.buttonAddAssociation.Size = new System.Drawing.Size(80, 32);
			this.buttonAddAssociation.TabIndex = 21;
			this.buttonAddAssociation.Text = "Create Association";
			this.buttonAddAssociation.Click += new System.EventHandler(this.buttonAddAssociation_Click);
			// 
			// tabPageRouting
			// 
			this.tabPageRouting.Controls.Add(this.labelDst);
			this.tabPageRouting.Controls.Add(this.labelSource);
			this.tabPageRouting.Controls.Add(this.listBoxDst);
			this.tabPageRouting.Controls.Add(this.listBoxSrc);
			this.tabPageRouting.Controls.Add(this.buttonDeleteRoute);
			this.tabPageRouting.Controls.Add(this.buttonAssignRoute);
			this.tabPageRouting.Location = new System.Drawing.Point(4, 22);
			this.tabPageRouting.Name = "tabPageRouting";
			this.tabPageRouting.Size = new System.Drawing.Size(392, 203);
			this.tabPageRouting.TabIndex = 7;
			this.tabPageRouting.Text = "Setup Route";
			this.tabPageRouting.UseVisualStyleBackColor = true;
			// 
			// labelDst
			// 
			this.labelDst.Location = new System.Drawing.Point(96, 14);
			this.labelDst.Name = "labelDst";
			this.labelDst.Size = new System.Drawing.Size(64, 16);
			this.labelDst.TabIndex = 13;
			this.labelDst.Text = "Destination";
			// 
			// labelSource
			// 
			this.labelSource.Location = new System.Drawing.Point(24, 14);
			this.labelSource.Name = "labelSource";
			this.labelSource.Size = new System.Drawing.Size(48, 16);
			this.labelSource.TabIndex = 12;
			this.labelSource.Text = "Source";
			// 
			// listBoxDst
			// 
			this.listBoxDst.Location = new System.Drawing.Point(96, 30);
			this.listBoxDst.Name = "listBoxDst";
			this.listBoxDst.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.listBoxDst.Size = new System.Drawing.Size(56, 82);
			this.listBoxDst.Sorted = true;
			this.listBoxDst.TabIndex = 11;
			// 
			// listBoxSrc
			// 
			this.listBoxSrc.Location = new System.Drawing.Point(24, 30);
			this.listBoxSrc.Name = "listBoxSrc";
			this.listBoxSrc.Size = new System.Drawing.Size(56, 82);
			this.listBoxSrc.Sorted = true;
			this.listBoxSrc.TabIndex = 10;
			// 
			// buttonDeleteRoute
			// 
			this.buttonDeleteRoute.Location = new System.Drawing.Point(176, 54);
			this.buttonDeleteRoute.Name = "buttonDeleteRoute";
			this.buttonDeleteRoute.Size = new System.Drawing.Size(80, 32);
			this.buttonDeleteRoute.TabIndex = 9;
			this.buttonDeleteRoute.Text = "Delete Route";
			this.buttonDeleteRoute.Click += new System.EventHandler(this.buttonDeleteRoute_Click);
			// 
			// buttonAssignRoute
			// 
			this.buttonAssignRoute.Location = new System.Drawing.Point(176, 14);
			this.buttonAssignRoute.Name = "buttonAssignRoute";
			this.buttonAssignRoute.Size = new System.Drawing.Size(80, 32);
			this.buttonAssignRoute.TabIndex = 8;
			this.buttonAssignRoute.Text = "Assign Route";
			this.buttonAssignRoute.Click += new System.EventHandler(this.buttonAssignRoute_Click);
			// 
			// tabPageNetworkInfo
			// 
			this.tabPageNetworkInfo.Controls.Add(this.listViewNodeInfo);
			this.tabPageNetworkInfo.Controls.Add(this.buttonGetNodeInfo);
			this.tabPageNetworkInfo.Location = new System.Drawing.Point(4, 22);
			this.tabPageNetworkInfo.Name = "tabPageNetworkInfo";
			this.tabPageNetworkInfo.Size = new System.Drawing.Size(392, 203);
			this.tabPageNetworkInfo.TabIndex = 2;
			this.tabPageNetworkInfo.Text = "Network Info";
			this.tabPageNetworkInfo.UseVisualStyleBackColor = true;
			// 
			// listViewNodeInfo
			// 
			this.listViewNodeInfo.Alignment = System.Windows.Forms.ListViewAlignment.Left;
			this.listViewNodeInfo.BackColor = System.Drawing.SystemColors.Window;
			this.listViewNodeInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listViewNodeInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNodeInfo1,
            this.columnNodeInfo2});
			this.listViewNodeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listViewNodeInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewNodeInfo.HideSelection = false;
			this.listViewNodeInfo.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Basic Device Class",
                        ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Generic Device Class",
                        ""}, -1, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)))),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Specific Device Class",
                        ""}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Node Type Parameters",
                        ""}, -1) {
                Checked = true,
                StateImageIndex = 1},
            new System.Windows.Forms.ListViewItem(new string[] {
                        "",
                        ""}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "",
                        ""}, -1)});
			this.listViewNodeInfo.Location = new System.Drawing.Point(0, 32);
			this.listViewNodeInfo.MultiSelect = false;
			this.listViewNodeInfo.Name = "listViewNodeInfo";
			this.listViewNodeInfo.Size = new System.Drawing.Size(392, 112);
			this.listViewNodeInfo.TabIndex = 14;
			this.listViewNodeInfo.UseCompatibleStateImageBehavior = false;
			this.listViewNodeInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnNodeInfo1
			// 
			this.columnNodeInfo1.Text = "";
			this.columnNodeInfo1.Width = 120;
			// 
			// columnNodeInfo2
			// 
			this.columnNodeInfo2.Text = "";
			this.columnNodeInfo2.Width = 248;
			// 
			// buttonGetNodeInfo
			// 
			this.buttonGetNodeInfo.Location = new System.Drawing.Point(288, 8);
			this.buttonGetNodeInfo.Name = "buttonGetNodeInfo";
			this.buttonGetNodeInfo.Size = new System.Drawing.Size(88, 24);
			this.buttonGetNodeInfo.TabIndex = 15;
			this.buttonGetNodeInfo.Text = "Get Node Info";
			this.buttonGetNodeInfo.Click += new System.EventHandler(this.buttonGetNodeInfo_Click);
			// 
			// tabPageInfo
			// 
			this.tabPageInfo.Controls.Add(this.btnShowSerialAPICapabilities);
			this.tabPageInfo.Controls.Add(this.about_ChipRevField);
			this.tabPageInfo.Controls.Add(this.about_ChipRev);
			this.tabPageInfo.Controls.Add(this.about_ChipTypeField);
			this.tabPageInfo.Controls.Add(this.about_ChipType);
			this.tabPageInfo.Controls.Add(this.about_dll_version);
			this.tabPageInfo.Controls.Add(this.labelDLL);
			this.tabPageInfo.Controls.Add(this.about_BaudRateField);
			this.tabPageInfo.Controls.Add(this.about_ConnectionField);
			this.tabPageInfo.Controls.Add(this.about_LibraryField);
			this.tabPageInfo.Controls.Add(this.about_VersionField);
			this.tabPageInfo.Controls.Add(this.about_Version);
			this.tabPageInfo.Controls.Add(this.about_Library);
			this.tabPageInfo.Controls.Add(this.about_BaudRate);
			this.tabPageInfo.Controls.Add(this.about_Connection);
			this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
			this.tabPageInfo.Name = "tabPageInfo";
			this.tabPageInfo.Size = new System.Drawing.Size(392, 203);
			this.tabPageInfo.TabIndex = 1;
			this.tabPageInfo.Text = "Information";
			this.tabPageInfo.UseVisualStyleBackColor = true;
			// 
			// btnShowSerialAPICapabilities
			// 
			this.btnShowSerialAPICapabilities.Location = new System.Drawing.Point(311, 115);
			this.btnShowSerialAPICapabilities.Name = "btnShowSerialAPICapabilities";
			this.btnShowSerialAPICapabilities.Size = new System.Drawing.Size(75, 23);
			this.btnShowSerialAPICapabilities.TabIndex = 28;
			this.btnShowSerialAPICapabilities.Text = "Capabilities";
			this.btnShowSerialAPICapabilities.UseVisualStyleBackColor = true;
			this.btnShowSerialAPICapabilities.Click += new System.EventHandler(this.btnShowSerialAPICapabilities_Click);
			// 
			// about_ChipRevField
			// 
			this.about_ChipRevField.Location = new System.Drawing.Point(212, 39);
			this.about_ChipRevField.Name = "about_ChipRevField";
			this.about_ChipRevField.Size = new System.Drawing.Size(40, 16);
			this.about_ChipRevField.TabIndex = 27;
			// 
			// about_ChipRev
			// 
			this.about_ChipRev.Location = new System.Drawing.Point(148, 39);
			this.about_ChipRev.Name = "about_ChipRev";
			this.about_ChipRev.Size = new System.Drawing.Size(56, 16);
			this.about_ChipRev.TabIndex = 26;
			this.about_ChipRev.Text = "Chip rev:";
			// 
			// about_ChipTypeField
			// 
			this.about_ChipTypeField.Location = new System.Drawing.Point(76, 39);
			this.about_ChipTypeField.Name = "about_ChipTypeField";
			this.about_ChipTypeField.Size = new System.Drawing.Size(72, 16);
			this.about_ChipTypeField.TabIndex = 25;
			// 
			// about_ChipType
			// 
			this.about_ChipType.Location = new System.Drawing.Point(12, 39);
			this.about_ChipType.Name = "about_ChipType";
			this.about_ChipType.Size = new System.Drawing.Size(64, 16);
			this.about_ChipType.TabIndex = 24;
			this.about_ChipType.Text = "Chip type:";
			// 
			// about_dll_version
			// 
			this.about_dll_version.Location = new System.Drawing.Point(180, 63);
			this.about_dll_version.Name = "about_dll_version";
			this.about_dll_version.Size = new System.Drawing.Size(48, 16);
			this.about_dll_version.TabIndex = 23;
			// 
			// labelDLL
			// 
			this.labelDLL.Location = new System.Drawing.Point(12, 63);
			this.labelDLL.Name = "labelDLL";
			this.labelDLL.Size = new System.Drawing.Size(160, 16);
			this.labelDLL.TabIndex = 22;
			this.labelDLL.Text = "Based on Z-Wave dll  Version:";
			// 
			// about_BaudRateField
			// 
			this.about_BaudRateField.Location = new System.Drawing.Point(260, 95);
			this.about_BaudRateField.Name = "about_BaudRateField";
			this.about_BaudRateField.Size = new System.Drawing.Size(100, 16);
			this.about_BaudRateField.TabIndex = 21;
			// 
			// about_ConnectionField
			// 
			this.about_ConnectionField.Location = new System.Drawing.Point(44, 95);
			this.about_ConnectionField.Name = "about_ConnectionField";
			this.about_ConnectionField.Size = new System.Drawing.Size(136, 16);
			this.about_ConnectionField.TabIndex = 20;
			// 
			// about_LibraryField
			// 
			this.about_LibraryField.Location = new System.Drawing.Point(60, 15);
			this.about_LibraryField.Name = "about_LibraryField";
			this.about_LibraryField.Size = new System.Drawing.Size(184, 16);
			this.about_LibraryField.TabIndex = 19;
			// 
			// about_VersionField
			// 
			this.about_VersionField.Location = new System.Drawing.Point(308, 15);
			this.about_VersionField.Name = "about_VersionField";
			this.about_VersionField.Size = new System.Drawing.Size(56, 16);
			this.about_VersionField.TabIndex = 18;
			// 
			// about_Version
			// 
			this.about_Version.Location = new System.Drawing.Point(252, 15);
			this.about_Version.Name = "about_Version";
			this.about_Version.Size = new System.Drawing.Size(48, 16);
			this.about_Version.TabIndex = 17;
			this.about_Version.Text = "Version:";
			// 
			// about_Library
			// 
			this.about_Library.Location = new System.Drawing.Point(12, 15);
			this.about_Library.Name = "about_Library";
			this.about_Library.Size = new System.Drawing.Size(48, 16);
			this.about_Library.TabIndex = 16;
			this.about_Library.Text = "Library : ";
			// 
			// about_BaudRate
			// 
			this.about_BaudRate.Location = new System.Drawing.Point(196, 95);
			this.about_BaudRate.Name = "about_BaudRate";
			this.about_BaudRate.Size = new System.Drawing.Size(64, 16);
			this.about_BaudRate.TabIndex = 15;
			this.about_BaudRate.Text = "Baud Rate :";
			// 
			// about_Connection
			// 
			this.about_Connection.Location = new System.Drawing.Point(12, 95);
			this.about_Connection.Name = "about_Connection";
			this.about_Connection.Size = new System.Drawing.Size(32, 16);
			this.about_Connection.TabIndex = 14;
			this.about_Connection.Text = "Port :";
			// 
			// tabPageAbout
			// 
			this.tabPageAbout.Controls.Add(this.aboutLinkZwave);
			this.tabPageAbout.Controls.Add(this.aboutLinkPridevex);
			this.tabPageAbout.Controls.Add(this.label22);
			this.tabPageAbout.Controls.Add(this.label21);
			this.tabPageAbout.Controls.Add(this.label20);
			this.tabPageAbout.Controls.Add(this.label19);
			this.tabPageAbout.Controls.Add(this.label17);
			this.tabPageAbout.Controls.Add(this.aboutLinkJalsarix);
			this.tabPageAbout.Controls.Add(this.aboutVersionLabel);
			this.tabPageAbout.Location = new System.Drawing.Point(4, 22);
			this.tabPageAbout.Name = "tabPageAbout";
			this.tabPageAbout.Size = new System.Drawing.Size(392, 203);
			this.tabPageAbout.TabIndex = 13;
			this.tabPageAbout.Text = "About";
			this.tabPageAbout.UseVisualStyleBackColor = true;
			// 
			// aboutLinkZwave
			// 
			this.aboutLinkZwave.AutoSize = true;
			this.aboutLinkZwave.Location = new System.Drawing.Point(183, 175);
			this.aboutLinkZwave.Name = "aboutLinkZwave";
			this.aboutLinkZwave.Size = new System.Drawing.Size(91, 13);
			this.aboutLinkZwave.TabIndex = 9;
			this.aboutLinkZwave.TabStop = true;
			this.aboutLinkZwave.Text = "www.z-wave.com";
			this.aboutLinkZwave.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkZwave_LinkClicked);
			// 
			// aboutLinkPridevex
			// 
			this.aboutLinkPridevex.AutoSize = true;
			this.aboutLinkPridevex.Location = new System.Drawing.Point(291, 175);
			this.aboutLinkPridevex.Name = "aboutLinkPridevex";
			this.aboutLinkPridevex.Size = new System.Drawing.Size(92, 13);
			this.aboutLinkPridevex.TabIndex = 8;
			this.aboutLinkPridevex.TabStop = true;
			this.aboutLinkPridevex.Text = "www.zen-sys.com";
			this.aboutLinkPridevex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkPridevex_LinkClicked);
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(4, 89);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(208, 13);
			this.label22.TabIndex = 7;
			this.label22.Text = "Based on Z-Wave® technology by Pridevex";
			// 
			// label21
			// 
			this.label21.Image = global::ZWavePCController.Properties.Resources.pridevex_logo;
			this.label21.Location = new System.Drawing.Point(222, 110);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(154, 56);
			this.label21.TabIndex = 6;
			// 
			// label20
			// 
			this.label20.Image = global::ZWavePCController.Properties.Resources.zwave;
			this.label20.Location = new System.Drawing.Point(4, 110);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(173, 78);
			this.label20.TabIndex = 5;
			// 
			// label19
			// 
			this.label19.Image = global::ZWavePCController.Properties.Resources.logo_Jalsarix;
			this.label19.Location = new System.Drawing.Point(222, 12);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(166, 49);
			this.label19.TabIndex = 4;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(4, 30);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(148, 13);
			this.label17.TabIndex = 3;
			this.label17.Text = "Copyright © 2009 Jalsarix Inc.";
			// 
			// aboutLinkJalsarix
			// 
			this.aboutLinkJalsarix.AutoSize = true;
			this.aboutLinkJalsarix.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.aboutLinkJalsarix.Location = new System.Drawing.Point(4, 48);
			this.aboutLinkJalsarix.Name = "aboutLinkJalsarix";
			this.aboutLinkJalsarix.Size = new System.Drawing.Size(86, 13);
			this.aboutLinkJalsarix.TabIndex = 2;
			this.aboutLinkJalsarix.TabStop = true;
			this.aboutLinkJalsarix.Text = "www.jalsarix.com";
			this.aboutLinkJalsarix.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.aboutLinkJalsarix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.aboutLinkJalsarix_LinkClicked);
			// 
			// aboutVersionLabel
			// 
			this.aboutVersionLabel.AutoSize = true;
			this.aboutVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.aboutVersionLabel.Location = new System.Drawing.Point(4, 12);
			this.aboutVersionLabel.Name = "aboutVersionLabel";
			this.aboutVersionLabel.Size = new System.Drawing.Size(213, 13);
			this.aboutVersionLabel.TabIndex = 1;
			this.aboutVersionLabel.Text = "Z-Wave PC Controller, Version 1.0.0";
			// 
			// listViewNodes
			// 
			this.listViewNodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNode,
            this.columnHeaderDeviceType,
            this.columnHeaderStatus});
			this.listViewNodes.FullRowSelect = true;
			this.listViewNodes.GridLines = true;
			this.listViewNodes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewNodes.HideSelection = false;
			this.listViewNodes.Location = new System.Drawing.Point(16, 359);
			this.listViewNodes.Name = "listViewNodes";
			this.listViewNodes.Size = new System.Drawing.Size(256, 176);
			this.listViewNodes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewNodes.TabIndex = 2;
			this.listViewNodes.UseCompatibleStateImageBehavior = false;
			this.listViewNodes.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderNode
			// 
			this.columnHeaderNode.Text = "Node ID";
			this.columnHeaderNode.Width = 63;
			// 
			// columnHeaderDeviceType
			// 
			this.columnHeaderDeviceType.Text = "Device Type";
			this.columnHeaderDeviceType.Width = 125;
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Status";
			this.columnHeaderStatus.Width = 42;
			// 
			// buttonExit
			// 
			this.buttonExit.Location = new System.Drawing.Point(296, 503);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(64, 32);
			this.buttonExit.TabIndex = 15;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			// 
			// buttonAbort
			// 
			this.buttonAbort.Location = new System.Drawing.Point(296, 463);
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Size = new System.Drawing.Size(64, 32);
			this.buttonAbort.TabIndex = 14;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
			// 
			// buttonAllOff
			// 
			this.buttonAllOff.Location = new System.Drawing.Point(296, 423);
			this.buttonAllOff.Name = "buttonAllOff";
			this.buttonAllOff.Size = new System.Drawing.Size(64, 32);
			this.buttonAllOff.TabIndex = 13;
			this.buttonAllOff.Text = "All Off";
			this.buttonAllOff.Click += new System.EventHandler(this.buttonAllOff_Click);
			// 
			// buttonAllOn
			// 
			this.buttonAllOn.Location = new System.Drawing.Point(296, 383);
			this.buttonAllOn.Name = "buttonAllOn";
			this.buttonAllOn.Size = new System.Drawing.Size(64, 32);
			this.buttonAllOn.TabIndex = 12;
			this.buttonAllOn.Text = "All On";
			this.buttonAllOn.Click += new System.EventHandler(this.buttonAllOn_Click);
			// 
			// labelHomeIDField
			// 
			this.labelHomeIDField.Location = new System.Drawing.Point(120, 311);
			this.labelHomeIDField.Name = "labelHomeIDField";
			this.labelHomeIDField.Size = new System.Drawing.Size(264, 16);
			this.labelHomeIDField.TabIndex = 21;
			// 
			// labelControllerField
			// 
			this.labelControllerField.Location = new System.Drawing.Point(120, 287);
			this.labelControllerField.Name = "labelControllerField";
			this.labelControllerField.Size = new System.Drawing.Size(264, 16);
			this.labelControllerField.TabIndex = 20;
			// 
			// labelStatusField
			// 
			this.labelStatusField.Location = new System.Drawing.Point(70, 240);
			this.labelStatusField.Name = "labelStatusField";
			this.labelStatusField.Size = new System.Drawing.Size(322, 39);
			this.labelStatusField.TabIndex = 19;
			this.labelStatusField.Click += new System.EventHandler(this.labelStatusField_Click);
			// 
			// labelHomeID
			// 
			this.labelHomeID.Location = new System.Drawing.Point(16, 311);
			this.labelHomeID.Name = "labelHomeID";
			this.labelHomeID.Size = new System.Drawing.Size(104, 16);
			this.labelHomeID.TabIndex = 18;
			this.labelHomeID.Text = "Controller Home ID:";
			// 
			// labelController
			// 
			this.labelController.Location = new System.Drawing.Point(16, 287);
			this.labelController.Name = "labelController";
			this.labelController.Size = new System.Drawing.Size(72, 16);
			this.labelController.TabIndex = 17;
			this.labelController.Text = "Controller ID:";
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(16, 240);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(48, 16);
			this.labelStatus.TabIndex = 16;
			this.labelStatus.Text = "Status :";
			// 
			// labelNodesInQueue
			// 
			this.labelNodesInQueue.Location = new System.Drawing.Point(16, 335);
			this.labelNodesInQueue.Name = "labelNodesInQueue";
			this.labelNodesInQueue.Size = new System.Drawing.Size(56, 16);
			this.labelNodesInQueue.TabIndex = 22;
			this.labelNodesInQueue.Text = "In Queue:";
			// 
			// NumberOfNodesQueued
			// 
			this.NumberOfNodesQueued.Location = new System.Drawing.Point(112, 335);
			this.NumberOfNodesQueued.Name = "NumberOfNodesQueued";
			this.NumberOfNodesQueued.Size = new System.Drawing.Size(32, 16);
			this.NumberOfNodesQueued.TabIndex = 23;
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "ZWavePcController";
			this.notifyIcon.Visible = true;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSettings});
			// 
			// menuSettings
			// 
			this.menuSettings.Index = 0;
			this.menuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPort,
            this.menuAdvanced,
            this.menuServicePort});
			this.menuSettings.ShowShortcut = false;
			this.menuSettings.Text = "&Settings";
			// 
			// menuPort
			// 
			this.menuPort.Index = 0;
			this.menuPort.Text = "ZWave &Port";
			// 
			// menuAdvanced
			// 
			this.menuAdvanced.Index = 1;
			this.menuAdvanced.Text = "&Advanced Mode";
			this.menuAdvanced.Click += new System.EventHandler(this.menuAdvanced_Click);
			// 
			// menuServicePort
			// 
			this.menuServicePort.Index = 2;
			this.menuServicePort.Text = "&Service Port";
			// 
			// checkBoxDebug
			// 
			this.checkBoxDebug.Location = new System.Drawing.Point(296, 353);
			this.checkBoxDebug.Name = "checkBoxDebug";
			this.checkBoxDebug.Size = new System.Drawing.Size(104, 24);
			this.checkBoxDebug.TabIndex = 24;
			this.checkBoxDebug.Text = "Debug Info";
			this.checkBoxDebug.CheckedChanged += new System.EventHandler(this.checkBoxDebug_CheckedChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(296, 80);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(56, 32);
			this.button1.TabIndex = 13;
			this.button1.Text = "Send";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(72, 91);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(168, 20);
			this.textBox1.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 91);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Value";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(72, 51);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(296, 21);
			this.comboBox1.TabIndex = 10;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 32);
			this.label3.TabIndex = 9;
			this.label3.Text = "Command Name";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 24);
			this.label4.TabIndex = 8;
			this.label4.Text = "Command Classes";
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point(72, 11);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(296, 21);
			this.comboBox2.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(72, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(312, 52);
			this.label5.TabIndex = 25;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(254, 105);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(45, 13);
			this.label23.TabIndex = 19;
			this.label23.Text = "Interval:";
			// 
			// meterUpdateIntervalCombo
			// 
			this.meterUpdateIntervalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.meterUpdateIntervalCombo.FormattingEnabled = true;
			this.meterUpdateIntervalCombo.Items.AddRange(new object[] {
            "1s",
            "2s",
            "5s",
            "10s",
            "30s",
            "1min",
            "2min",
            "5min"});
			this.meterUpdateIntervalCombo.Location = new System.Drawing.Point(321, 100);
			this.meterUpdateIntervalCombo.Name = "meterUpdateIntervalCombo";
			this.meterUpdateIntervalCombo.Size = new System.Drawing.Size(58, 21);
			this.meterUpdateIntervalCombo.TabIndex = 20;
			this.meterUpdateIntervalCombo.SelectedIndexChanged += new System.EventHandler(this.meterUpdateIntervalCombo_SelectedIndexChanged);
			// 
			// meterLogFileCheck
			// 
			this.meterLogFileCheck.AutoSize = true;
			this.meterLogFileCheck.Location = new System.Drawing.Point(11, 181);
			this.meterLogFileCheck.Name = "meterLogFileCheck";
			this.meterLogFileCheck.Size = new System.Drawing.Size(107, 17);
			this.meterLogFileCheck.TabIndex = 21;
			this.meterLogFileCheck.Text = "Log Values to file";
			this.meterLogFileCheck.UseVisualStyleBackColor = true;
			this.meterLogFileCheck.CheckedChanged += new System.EventHandler(this.meterLogFileCheck_CheckedChanged);
			// 
			// meterLogFileEdit
			// 
			this.meterLogFileEdit.Enabled = false;
			this.meterLogFileEdit.Location = new System.Drawing.Point(116, 178);
			this.meterLogFileEdit.Name = "meterLogFileEdit";
			this.meterLogFileEdit.Size = new System.Drawing.Size(198, 20);
			this.meterLogFileEdit.TabIndex = 22;
			// 
			// meterLogFileBrowse
			// 
			this.meterLogFileBrowse.Location = new System.Drawing.Point(320, 177);
			this.meterLogFileBrowse.Name = "meterLogFileBrowse";
			this.meterLogFileBrowse.Size = new System.Drawing.Size(60, 23);
			this.meterLogFileBrowse.TabIndex = 23;
			this.meterLogFileBrowse.Text = "Browse...";
			this.meterLogFileBrowse.UseVisualStyleBackColor = true;
			this.meterLogFileBrowse.Click += new System.EventHandler(this.meterLogFileBrowse_Click);
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(416, 547);
			this.Controls.Add(this.checkBoxDebug);
			this.Controls.Add(this.labelHomeIDField);
			this.Controls.Add(this.labelControllerField);
			this.Controls.Add(this.labelStatusField);
			this.Controls.Add(this.labelHomeID);
			this.Controls.Add(this.labelController);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelNodesInQueue);
			this.Controls.Add(this.NumberOfNodesQueued);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.buttonAbort);
			this.Controls.Add(this.buttonAllOff);
			this.Controls.Add(this.buttonAllOn);
			this.Controls.Add(this.listViewNodes);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.tabControl1.ResumeLayout(false);
			this.tabPageNodeController.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tabPageNode.ResumeLayout(false);
			this.tabPageController.ResumeLayout(false);
			this.groupBoxOptionalAssignment.ResumeLayout(false);
			this.tabPageThermostat.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPageMeter.ResumeLayout(false);
			this.tabPageMeter.PerformLayout();
			this.tabPageFirmware.ResumeLayout(false);
			this.tabPageFirmware.PerformLayout();
			this.tabPageDebug.ResumeLayout(false);
			this.tabPageDebug.PerformLayout();
			this.tabPageCmdClass.ResumeLayout(false);
			this.tabPageCmdClass.PerformLayout();
			this.tabPageWakeUp.ResumeLayout(false);
			this.tabPageWakeUp.PerformLayout();
			this.tabPageConfiguration.ResumeLayout(false);
			this.tabPageConfiguration.PerformLayout();
			this.tabPageAssociation.ResumeLayout(false);
			this.tabPageRouting.ResumeLayout(false);
			this.tabPageNetworkInfo.ResumeLayout(false);
			this.tabPageInfo.ResumeLayout(false);
			this.tabPageAbout.ResumeLayout(false);
			this.tabPageAbout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
