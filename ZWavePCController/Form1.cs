/*
 * Main Z-Wave controller window: the constructor builds the controls, sets up and keeps the
 * per-user registry key, sorts tab pages into an advanced and a simple set, starts in the simple
 * view and then runs the thermostat and meter setup. Dispose tears down the shared application
 * layer, the serial layer, the poller and the meter timer. Several fields are static, so every
 * Form1 instance sees the same application layer, port name and controller node. DebugPrint writes
 * to the console only in DEBUG builds.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using Pridevex.ZWave.Communication;
using ZWaveCmdClass;
using ZWaveCmdClass.ZW_cmd_classes;
using SerialIntf;
using Instruments;

namespace ZWavePCController {
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : Form {

        #region Private declarations

        /// <summary>
        /// The two SUC function codes are 0 and 1; they are kept as int rather than byte.
        /// </summary>
        private const int ZW_SUC_FUNC_BASIC_SUC = 0;
        private const int ZW_SUC_FUNC_NODEID_SERVER = 1;

        /// <summary>
        /// 0xff is the top value a single byte can hold, so this node id fits in a byte-sized node
        /// field.
        /// </summary>
        private const int NODE_BROADCAST = 0xff;
        /// <summary>
        /// 232 is the Z-Wave network size limit, which is lower than the 255 values a byte node id
        /// allows.
        /// </summary>
        private const int ZW_MAX_NODES = 232;

        /// <summary>
        /// This state code and the two association command codes below are byte constants, so they
        /// can go straight into a byte[] frame without a cast.
        /// </summary>
        private const byte UPDATE_STATE_SUC_ID = 0x10;
        private const byte CMD_REMOVE_ASSOCIATION = 0xEE;
        private const byte CMD_CREATE_ASSOCIATION = 0xEF;
        // Z-Wave Command Mode
        private const byte CMD_CMDSEND_SENDDATA = 0xFE;

        private const int TIME_GET_REPORT = 7000;
        /// <summary>
        /// CHUNK_SIZE (44) is 10 bytes smaller than this limit.
        /// </summary>
        private const int MAX_PAYLOAD_SIZE = 54;

        private const int DEFAULT_MANUFACTURERID = 0x008E;
        private const int DEFAULT_FW_MAJOR = 1;
        private const int DEFAULT_FW_MINOR = 2;

        /// <summary>
        /// 0x400 is 1024 decimal, matching the note; INFO_OFFSET below lies 0x0E (14) bytes past
        /// the end of this skipped region.
        /// </summary>
        private const int FIRMWARE_SKIP_BYTES = 0x400;  // Skip the first 1024 bytes in the HEX file
        private const int INFO_OFFSET = 0x40E;  // Offset to new upgrade information
        private const int CHUNK_SIZE = 44;

        private const string serialPortdisabledName = "Disabled";

        private TabControl tabControl1;
        private TabPage tabPageNode;
        private ListView listViewNodes;
        private ColumnHeader columnHeaderNode;
        private ColumnHeader columnHeaderDeviceType;
        private ColumnHeader columnHeaderStatus;
        private Button buttonExit;
        private Button buttonAbort;
        private Button buttonAllOff;
        private Button buttonAllOn;
        private Button buttonReplaceFailedNode;
        private Button buttonRemFail;
        private Button buttonOff;
        private Button buttonGetReport;
        private Button buttonOn;
        private Button buttonExcludeNode;
        private Button buttonAddNode;
        private Button buttonGetNodeInfo;
        private Button buttonSendCmd;
        private Button buttonRequestUpdate;
        private Button buttonNewPrimary;
        private Button buttonResetController;
        private Button buttonControllerShift;
        private Button buttonReceive;
        private Button buttonEnableOptionalAssignment;
        private Button buttonGetAssociation;
        private Button buttonRemoveAssociation;
        private Button buttonAddAssociation;
        private Button buttonDeleteRoute;
        private Button buttonAssignRoute;
        private Button buttonWakeUpSet;
        private Label labelHomeIDField;
        private Label labelControllerField;
        private Label labelStatusField;
        private Label labelHomeID;
        private Label labelController;
        private Label labelStatus;
        private Label labelNodesInQueue;
        private Label NumberOfNodesQueued;
        private Label about_ChipRevField;
        private Label about_ChipRev;
        private Label about_ChipTypeField;
        private Label about_ChipType;
        private Label about_dll_version;
        private Label labelDLL;
        private Label about_BaudRateField;
        private Label about_ConnectionField;
        private Label about_LibraryField;
        private Label about_VersionField;
        private Label about_Version;
        private Label about_Library;
        private Label about_BaudRate;
        private Label about_Connection;
        private Label labelWakeUpTimeField;
        private Label labelWakeUpTime;
        private Label labelVal;
        private Label labelCmd;
        private Label labelCls;
        private Label labelAssociationInGroup;
        private Label labelDst;
        private Label labelSource;
        private Label labelGroups;
        private Label labelAssociationSource;
        private Label labelCmdClassRxed;
        private Label label1;
        private TabPage tabPageInfo;
        private TabPage tabPageNetworkInfo;
        private TabPage tabPageCmdClass;
        private TabPage tabPageController;
        private TabPage tabPageWakeUp;
        private TabPage tabPageAssociation;
        private TabPage tabPageRouting;
        private ListView listViewNodeInfo;
        private ColumnHeader columnNodeInfo1;
        private ColumnHeader columnNodeInfo2;
        private TextBox textBoxVal;
        private TextBox textBoxWakeupTime;
        private ComboBox comboBoxCmd;
        private ComboBox comboBoxCls;
        private GroupBox groupBoxOptionalAssignment;
        private RadioButton select_None;
        private RadioButton select_SUC;
        private RadioButton select_SIS;
        private ListBox listBoxAssociationGroups;
        private ListBox listBoxAssociationInGroup;
        private ListBox listBoxAssocSup;
        private ListBox listBoxDst;
        private ListBox listBoxSrc;
        private CheckBox checkBoxDebug;
        private ToolTip toolTip1;
        private MenuItem menuSettings;
        private MenuItem menuPort;
        private MainMenu mainMenu;
        private NotifyIcon notifyIcon;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This starts at the HKEY_CURRENT_USER root. The constructor moves it down three levels,
        /// so after construction it refers to the application's own writable subkey and not the
        /// root.
        /// </summary>
        private Microsoft.Win32.RegistryKey OurKey = Microsoft.Win32.Registry.CurrentUser;

        /// <summary>
        /// The association table and device are created when the field is initialized, so they
        /// exist before the constructor body runs.
        /// </summary>
        private Association associationTable = new Association();
        internal Device dev = new Device();

        private string[] portNames;
        /// <summary>
        /// Starts empty, not null, so code can add to it without first checking for null.
        /// </summary>
        private ArrayList nodeList = new ArrayList();

        //The timers for timed transmission of wakeup commands
        private System.Threading.Timer onWakeUpTimer, wakeUpTimer;

        /// <summary>
        /// Static and public, so every Form1 instance and outside code share one application layer;
        /// Dispose closes it but leaves the field set.
        /// </summary>
        public static IApplicationLayer applicationLayer;

        /// <summary>
        /// Static, so the chosen port name is shared by every instance.
        /// </summary>
        private static string portName;

        private static byte controllerNode;
        private Node node;
        private Node ctrlNodeInfo;
        /// <summary>
        /// Declared but not allocated here; it stays null until something assigns an array.
        /// </summary>
        internal Node[] nodes;
        /// <summary>
        /// Set in the constructor to the thread that built the form, so other code can compare it
        /// with the current thread.
        /// </summary>
        private Thread formThread;
        private Library lib;
        private string ver;

        private CmdClassStorage SupportedClasses;
        private ZWaveCmdClass.ZW_cmd_classes.ZWaveCmdClass CmdsCls;
        private Hashtable custclscmd;

        private bool slaveController;
        private bool changedTab;

        //========================
        // This is a hack to be able to cleanly close the serial port before
        // switching to another com port.
        private bool closePort;
        //========================
        private int homeId;
        /// <summary>
        /// Starts as an empty list.
        /// </summary>
        private ArrayList LastSUCRouteTo = new ArrayList();

        int LastChanged;

        int allOnOffFailedFlag;
        private byte[] command;

        //===============================================
        // Optional assignment variables
        private byte SUC;

        private string[] itemString;
        //===============================================
        // Multi Channel Association variables
        private byte startNode;
        private byte endNode;

        //===============================================
        private byte failednode;

        private byte select_SUC_or_SIS;
        private Button buttonIsFailed;
        private Button btnShowSerialAPICapabilities;
        private CheckBox chkAssignRoutes;
        private ErrorProvider errorProvider1;

        /// <summary>
        /// These flags and the queue counter start at false and zero.
        /// </summary>
        private bool _cmdSend = false;
        private bool _cmdSendMeter = false;
        private byte cmdInQueue = 0;
        private static bool meterUseTinyTicks;
        /// <summary>
        /// Static, so the dynamic-range setting starts as true for every instance and is shared
        /// between them.
        /// </summary>
        private static bool meterRangeDynamic = true;

        /// <summary>
        /// Looks up resources by base name from this assembly; strings are resolved only when they
        /// are requested.
        /// </summary>
        private ResourceManager resourceFormManager = new ResourceManager("ZWavePCController.Properties.Resources", typeof(Form1).Assembly);

        private TabPage tabPageConfiguration;
        private Label labelBatteryStatusField;
        private Label labelBatteryStatus;
        private Label labelValue;
        private TextBox textBoxConfigParam;
        private Label labelParam;
        private TextBox textBoxConfigValue;
        private Button buttonConfigSet;
        private TabPage tabPageDebug;
        private Label labelSerialValue;
        private Label labelSerialCommand;
        private Label labelSerialRxed;
        private Button button1;

        internal Poller poller;

        private TextBox textBox1;
        private Label label2;
        private ComboBox comboBox1;
        private Label label3;
        private Label label4;
        private ComboBox comboBox2;
        private Label label5;
        private Button buttonSendMeterCmd;
        private TextBox textBoxSerialTxed;
        private RichTextBox richTextBoxSerialRxed;
        private Button buttonClear;
        private TabPage tabPageMeter;
        private AnalogMeter wattMeterAnalog;
        private Label wattMeterLabel;
        private Label wattHoursMeterUnitLabel;
        private Label wattHoursMeterLabel;
        private Label wattMeterUnitLabel;
        private Button updateMeterButton;
        private Button startMeterTimerButton;
        private Button stopMeterTimerButton;
        /// <summary>
        /// Elapsed events of a System.Timers.Timer fire on thread-pool threads unless a
        /// SynchronizingObject is set, unlike WinForms timers.
        /// </summary>
        private System.Timers.Timer timer;
        private TabPage tabPageFirmware;
        private Button firmwareUpdateButton;
        private Button firmwareBrowseButton;
        private Label label6;
        private TextBox firmwareFileBox;
        private Button meterOffButton;
        private Button meterOnButton;
        private Label label7;
        private Button firmwareInfoButton;
        private Label firmwareUpdateStatusLabel;
        private bool enableFwUpdate;
        private byte[] firmwareData;

        private CheckBox firmwareUpdateOffset;
        private TabPage tabPageThermostat;
        private CheckBox wakeupForceCheck;
        private Button thermostatWakeUp;
        private Label labelLastWakeUpThermostat;
        private Label labelNextWakeUpThermostat;
        private Label thermostatStatus;
        /// <summary>
        /// A non-generic Hashtable seen through IDictionary; keys and values are untyped objects.
        /// </summary>
        private IDictionary _framesToSend = new System.Collections.Hashtable();
        private ProgressBar firmwareUpgradeProgressBar;

        private ServiceHandler serviceHandler;

        private int newManufacturerId;
        private int newProductTypeMajor;
        private int newProductTypeMinor;
        private int newFwIdMajor;
        private int newFwIdMinor;

        private int oldManufacturerId;
        private int oldProductTypeMajor;
        private int oldProductTypeMinor;
        private int oldFwIdMajor;
        private int oldFwIdMinor;

        private bool updateFirmwareOnInformation;
        private bool thermostatSendMetadataDirectly;
        private Button buttonThermostatSchedule;

        private Schedule schedule;

        /// <summary>
        /// Unlike thermostatSendMetadataDirectly, which defaults to false, this one starts as true.
        /// </summary>
        private bool thermostatSendScheduleDirectly = true;
        private Button resetMeterButton;
        private Button meterCalibrateButton;
        private TextBox meterCalibValueText;
        private Label label9;
        private Label label8;
        private TextBox meterCalibTimeText;
        private Label label10;
        private Label label11;
        private ComboBox thermostatDayCombo;
        private Label thermostatOverrideLabel;
        private Label label12;
        private Label thermostatBatteryLabel;
        private Label label13;
        private Button thermostatOverrideHeating;
        private Button thermostatOverrideEnergySaving;
        private byte currentOverrideType;
        /// <summary>
        /// Starts at 0x7f, while currentOverrideType starts at zero.
        /// </summary>
        private byte currentOverrideState = 0x7f;
        private Label label14;
        private Label label15;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button thermostatOverrideNone;
        private Label label16;
        private ComboBox wakeupIntervalThermostatComboBox;
        private TabPage tabPageAbout;
        private LinkLabel aboutLinkJalsarix;
        private Label aboutVersionLabel;
        private Label label19;
        private Label label17;
        private Label label20;
        private Label label21;
        private Label label22;
        private LinkLabel aboutLinkZwave;
        private LinkLabel aboutLinkPridevex;
        private MenuItem menuAdvanced;
        private byte clsno;
        /// <summary>
        /// Created in the constructor: every tab page except the node-controller page.
        /// </summary>
        private ArrayList advancedTabs;
        private SerialIntf.SerialLayer serialLayer;
        private TabPage tabPageNodeController;
        private Button buttonOff2;
        private Button buttonOn2;
        private Button buttonExcludeNode2;
        private Button buttonAddNode2;
        private Button buttonResetController2;
        private Button buttonReceive2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label18;
        private Label firmwareInfoLabel;
        private Label deviceInfoLabel;
        private Button deviceInfoButton;
        private Label deviceInfoAddLabel;
        private CheckBox forceUpdateCheck;
        private MenuItem menuServicePort;
        private ComboBox meterUpdateIntervalCombo;
        private Label label23;
        private CheckBox meterLogFileCheck;
        private Button meterLogFileBrowse;
        private TextBox meterLogFileEdit;
        /// <summary>
        /// Created in the constructor: the node-controller, meter, thermostat and about pages.
        /// </summary>
        private ArrayList simpleTabs;
        #endregion

        #region Windows Form Designer generated code
        public Form1() {
            InitializeComponent();
            // Recorded right after InitializeComponent, on the thread that runs the constructor,
            // which is the thread that owns the new controls.
            formThread = Thread.CurrentThread;

            // Each link covers the whole label text (start 0, length Text.Length) and carries that
            // text as its LinkData, so a click handler can read the target from the link.
            aboutLinkJalsarix.Links.Add(0, aboutLinkJalsarix.Text.Length, aboutLinkJalsarix.Text);
            aboutLinkZwave.Links.Add(0, aboutLinkZwave.Text.Length, aboutLinkZwave.Text);
            aboutLinkPridevex.Links.Add(0, aboutLinkPridevex.Text.Length, aboutLinkPridevex.Text);

            // Create the controller's registry keys
            OurKey = OurKey.OpenSubKey("Software", true);
            // OpenSubKey with true gives a writable handle. CreateSubKey opens the key if it
            // already exists, so this works on first and later runs. Its returned key is thrown
            // away, and the key is reopened writable by name at each level.
            OurKey.CreateSubKey("Pridevex");
            OurKey = OurKey.OpenSubKey("Pridevex", true);
            OurKey.CreateSubKey("Z-Wave PCController");
            OurKey = OurKey.OpenSubKey("Z-Wave PCController", true);

            advancedTabs = new ArrayList();
            simpleTabs = new ArrayList();
            // One pass over the pages fills both lists. The node-controller page goes only into
            // simpleTabs. Meter, thermostat and about go into both lists. Every other page goes
            // only into advancedTabs. With N pages, advancedTabs gets N-1 entries and simpleTabs
            // gets 4.
            foreach (TabPage p in tabControl1.TabPages) {
                if (p != tabPageNodeController)
                    advancedTabs.Add(p);

                // Build simple tab array
                if ( 
                     (p==tabPageNodeController)
                   ||(p==tabPageMeter)
                   ||(p==tabPageThermostat)
                   ||(p==tabPageAbout)
                   )
                   simpleTabs.Add(p);
            }

            // Called only after both tab lists are filled, so the form opens with the advanced
            // flag false.
            showAdvanced(false);

            // These run after InitializeComponent, so the thermostat and meter controls they may
            // use already exist.
            initThermostat();
            initMeter();

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // disposing is true only on an explicit Dispose call, not when the finalizer runs.
            // Managed objects are released only in that case.
            if (disposing) {
                // applicationLayer is static, so closing it here also closes it for any other
                // Form1 instance.
                if (applicationLayer != null) {
                    applicationLayer.Close();
                }
                if (components != null) {
                    components.Dispose();
                }
                if (serialLayer != null)
                    serialLayer.Close();

                if (poller != null)
                    poller.Dispose();

                // Called with no null check, unlike the other resources above.
                stopMeterTimer();
            }
            // The base class is disposed last, after the form's own resources have been released.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Because of the Conditional attribute, calls to this method and the evaluation of their
        /// arguments are removed at compile time unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugPrint(string s) { Console.WriteLine(s); }
    }
}
