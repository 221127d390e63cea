using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// Host communication.. 
	/// </summary>
	public class DataFrame : Frame
	{
		#region Constants
		/// <summary> Index of HEADER in buffer. </summary>
		private const int IDX_HEADER = 0;
		/// <summary> Index of LENGTH in buffer. </summary>
		private const int IDX_LENGTH = 1;
		/// <summary> Index of TYPE in buffer. </summary>
		private const int IDX_TYPE = 2;
		/// <summary> Index of COMMAND in buffer. </summary>
		private const int IDX_CMD = 3;
		/// <summary> Index of DATA in buffer. </summary>
		private const int IDX_DATA = 4;
		#endregion
		
		#region Members
		/// <summary>
		/// A frame can be either a Request or a Response.
		/// </summary>
		private FrameType type;
		
		/// <summary>
		/// A command.
		/// </summary>
		private CommandType cmd;
		#endregion

		#region Enumerations
		/// <summary> Valid values for frame type field. </summary>
		public enum FrameType: int
		{
			Request									= 0x00,
			Response								= 0x01
		}
		/// <summary> Valid values for header type field. </summary> 
		public enum HeaderType: int
		{
			/// <summary> Unknown Header </summary>
			Unknown									= 0x00,
			/// <summary> Start Of Frame </summary>
			StartOfFrame							= 0x01,
			/// <summary> Acknowledge </summary>
			Acknowledge								= 0x06,
			/// <summary> Not Acknowledge </summary>
			NotAcknowledged							= 0x15,
			/// <summary> Cancel </summary>
			Can										= 0x18,
		}
		/// <summary>
		/// Valid command types.
		/// </summary>		
		public enum CommandType: int
		{
			None									= 0x00,
			/// <summary> Serial API initial data </summary>
			CmdSerialApiGetInitData					= 0x02,
			/// <summary> Serial API Set Application Information </summary>
			CmdSerialApiApplNodeInformation = 0x03,
			/// <summary> Application Command Handler </summary>
			CmdApplicationCommandHandler = 0x04,
			/// <summary> ZW Get Controller Capabilities </summary>
			CmdZWaveGetControllerCapabilities = 0x05,
			/// <summary> Serial API Set Timeouts </summary>
			CmdSerialApiSetTimeouts = 0x06,
			/// <summary> Serial API Get Capabilities </summary>
			CmdSerialApiGetCapabilities = 0x07,
			/// <summary> Reset software </summary>
			CmdSerialApiSoftReset					= 0x08,
			/// <summary> ZW Set RF Receiver </summary>
			CmdZWaveSetRFReceiveMode = 0x10,
			/// <summary> ZW Set Sleep mode </summary>
			CmdZWaveSetSleepMode = 0x11,
			/// <summary> Prepare node information </summary>
			CmdZWaveSendNodeInformation = 0x12,
			/// <summary> Send data </summary>
			CmdZWaveSendData = 0x13,
			/// <summary> ZW send data multi</summary>
			CmdZWaveSendDataMulti = 0x14,
			/// <summary> ZW get software revision </summary>
			CmdZWaveGetVersion = 0x15,
			/// <summary> ZW send data abort</summary>
			CmdZWaveSendDataAbort = 0x16,
			/// <summary> ZW RF Power Level Set</summary>
			CmdZWaveRFPowerLevelSet = 0x17,
			/// <summary> Send data meta </summary>
			CmdZWaveSendDataMeta = 0x18,
			/// <summary> Get Home ID and Node ID </summary>
			CmdMemoryGetId = 0x20,
			/// <summary> Read memory </summary>
			CmdMemoryGetByte = 0x21,
			/// <summary> Write memory </summary>
			CmdMemoryPutByte = 0x22,
			/// <summary> Read memory buffer </summary>
			CmdMemoryGetBuffer = 0x23,
			/// <summary> Write memory buffer </summary>
			CmdMemoryPutBuffer = 0x24,
			/// <summary> Set Real Time Clock</summary>
			CmdClockSet = 0x30,
			/// <summary> Get Real Time Clock</summary>
			CmdClockGet = 0x31,
			/// <summary> Compare clocks</summary>
			CmdClockCompare = 0x32,
			/// <summary> Create timer</summary>
			CmdRtcTimerCreate = 0x33,
			/// <summary> Get Status timer</summary>
			CmdRtcTimerRead = 0x34,
			/// <summary> Delete timer</summary>
			CmdRtcTimerDelete = 0x35,
			/// <summary> Call Timer</summary>
			CmdRtcTimerCall = 0x36,
			/// <summary> Get Node Protocol Info </summary>
			CmdZWaveGetNodeProtocolInfo = 0x41,
			/// <summary> Reset Controller </summary>
			CmdZWaveSetDefault = 0x42,
			/// <summary> Send node info to replicated node</summary>
			CmdZWaveReplicationCommandComplete = 0x44,
			/// <summary> Send replicationData</summary>
			CmdZWaveReplicationSendData = 0x45,
			/// <summary> Assign return route</summary>
			CmdZWaveAssignReturnRoute = 0x46,
			/// <summary> Delete all return routes</summary>
			CmdZWaveDeleteReturnRoute = 0x47,
			/// <summary> Request Neighbor update</summary>
			CmdZWaveRequestNodeNeighborUpdate = 0x48,
			/// <summary> Controller update report</summary>
			CmdApplicationControllerUpdate = 0x49,
			/// <summary> Add node/device to nwk</summary>
			CmdZWaveAddNodeToNetwork = 0x4a,
			/// <summary> Remove node/device from nwk</summary>
			CmdZWaveRemoveNodeFromNetwork = 0x4b,
			/// <summary> Create New Primary</summary>
			CmdZWaveCreateNewPrimary = 0x4c,
			/// <summary> Controller Change</summary>
			CmdZWaveControllerChange = 0x4d,
			/// <summary> Try to learn a node into the nwk</summary>
			CmdZWaveSetLearnMode = 0x50,
			/// <summary> Assign SUC return route </summary>
			CmdZWaveAssignSucReturnRoute = 0x51,
			/// <summary> Make Controller a Static Update Controller </summary>
			CmdZWaveEnableSuc = 0x52,
			/// <summary> Request Network update </summary>
			CmdZWaveRequestNetworkUpdate = 0x53,
			/// <summary> Set Static Update Controller node id</summary>
			CmdZWaveSetSucNodeId = 0x54,
			/// <summary> Clear SUC routes </summary>
			CmdZWaveDeleteSucReturnRoute = 0x55,
			/// <summary> Find SUC ID</summary>
			CmdZWaveGetSucNodeId = 0x56,
			/// <summary> Send SUC ID </summary>
			CmdZWaveSendSucId = 0x57,
			/// <summary> Controller found routing problem and need node info</summary>
			CmdZWaveRediscoveryNeeded = 0x59,
			/// <summary> Request node info from a node</summary>
			CmdZWaveRequestNodeInfo = 0x60,
			/// <summary> Remove node from network</summary>
			CmdZWaveRemoveFailedNodeId = 0x61,
			/// <summary> Is failed node</summary>
			CmdZWaveIsFailedNode = 0x62,
			/// <summary> Replace failed node</summary>
			CmdZWaveReplaceFailedNode = 0x63,
			/// <summary> Create timer</summary>
			CmdTimerStart = 0x70,
			/// <summary> Restart timer</summary>
			CmdTimerRestart = 0x71,
			/// <summary> Cancel timer</summary>
			CmdTimerCancel = 0x72,
			/// <summary> Call timer</summary>
			CmdTimerCall = 0x73,
			/// <summary> Get specific line from routing </summary>
			CmdGetRoutingTableLine = 0x80,
			/// <summary> Get TX counter</summary>
			CmdGetTXCounter = 0x81,
			/// <summary> Reset TX counter</summary>
			CmdResetTXCounter = 0x82,
			/// <summary> Store node info</summary>
			CmdStoreNodeInfo = 0x83,
			/// <summary> Store home ID</summary>
			CmdStoreHomeId = 0x84,
			/// <summary> Lock route response</summary>
			CmdLockRouteResponse = 0x90,
			/// <summary> Send test frame</summary>
			CmdZWaveSendDataRouteDemo = 0x91,
			/// <summary> Serial interface performance test</summary>
			CmdSerialApiTest = 0x95,
			/// <summary> Serial API Slave Set Application Information </summary>
			CmdSerialApiSlaveNodeInfo = 0xA0,
			/// <summary> Slave Application Command Handler </summary>
			CmdApplicationSlaveCommandHandler = 0xA1,
			/// <summary> Prepare slave node information </summary>
			CmdZWaveSendSlaveNodeInfo = 0xA2,
			/// <summary> Send Data from slave to other node/slave</summary>
			CmdZWaveSendSlaveData = 0xA3,
			/// <summary> Set slave learn mode</summary>
			CmdZWaveSetSlaveLearnMode = 0xA4,
			/// <summary> Get virtual slave nodes</summary>
			CmdZWaveGetVirtualNodes = 0xA5,
			/// <summary> Is virtual node</summary>
			CmdZWaveIsVirtualNode = 0xA6,
			CmdZWaveSetPromiscuousMode = 0xD0,
			// names the PC controller uses; the wake-up queue tags are aliases of the commands that carry them out
			APPLICATION_UPDATE = CmdApplicationControllerUpdate,
			SEND_DATA = CmdZWaveSendData,
			SEND_DATA_MULTI = CmdZWaveSendDataMulti,
			ASSIGN_RETURN_ROUTE = CmdZWaveAssignReturnRoute,
			DELETE_RETURN_ROUTE = CmdZWaveDeleteReturnRoute,
			REQUEST_NODE_INFO = CmdZWaveRequestNodeInfo,
			REMOVE_ASSOCIATION = 0xEE,
			SET_ASSOCIATION = 0xEF,
			NODE_ASSOCIATION_REMOVE = REMOVE_ASSOCIATION,
			NODE_ASSOCIATION_SET = SET_ASSOCIATION,
			CONFIG = SEND_DATA,
			COMMAND_COMMON = SEND_DATA,
			CmdTypeBasic = SEND_DATA,
			CmdTypeReportCapabilities = SEND_DATA,
			CmdTypeRequestNodeInfoFrame = REQUEST_NODE_INFO,
			CmdTypeAssignSUCRoute = CmdZWaveAssignSucReturnRoute
		}

		
		#endregion Enumerations

		#region Constructors
		/// <summary>
		/// Default constructor.
		/// </summary>
		public DataFrame()			
		{
		}
			
		public DataFrame(byte payloadSize) : base(payloadSize)
		{
		}

		#endregion Constructors

		#region Frame members
		public CommandType Command
		{
			get { return cmd; }
			set { cmd = value; }
		}
		
		public FrameType Type
		{
			get { return type;}
			set { type = value; }
		}
		#endregion Frame members

		#region Methods
		public bool IsChecksumValid(byte checksum)
		{
			// If the checksums match.. it is OK
			if(this.calculateChecksum() == checksum)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion

		#region Object implementation
		public override string ToString()
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(100);
			// STX
			strBuilder.Append((byte)HeaderType.StartOfFrame);
			strBuilder.Append(' ');
			// SIZE
			strBuilder.Append((byte)(payloadIdx+3));
			strBuilder.Append(' ');
			// TYPE
			strBuilder.Append((byte) type);
			strBuilder.Append(' ');
			// COMMAND
			if(ToStringShowCmdAsEnum)
			{
				strBuilder.Append(cmd.ToString());
			}
			else
			{
				strBuilder.Append((byte) cmd);
			}
			strBuilder.Append(' ');
			// DATA
			for(int i=0; i<payloadIdx; i++)
			{
				strBuilder.Append(payloadBuffer[i]);
				strBuilder.Append(' ');
			}
			// The checksum shown is computed from the current content, the same as GetFrameBuffer
			// would send.
			strBuilder.Append(calculateChecksum());
			return strBuilder.ToString();
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns the total frame buffer including: 
		/// Header, Size, type, cmd, payload, CRC.
		/// </summary>
		/// <returns></returns>
		public byte[] GetFrameBuffer()
		{
			// The frame is SOF, LENGTH, TYPE, CMD, payload and checksum. That is the payload plus
			// 5 bytes, and LENGTH counts type, cmd, payload and the checksum.
			byte[] sendBuffer = new byte[payloadIdx + 5];
		
			sendBuffer[IDX_HEADER] = (byte)HeaderType.StartOfFrame;
			// For 2 payload bytes, LENGTH is 5 and the buffer is 7 bytes.
			sendBuffer[IDX_LENGTH] = (byte)(payloadIdx + 3);
			sendBuffer[IDX_TYPE] = (byte)type;
			// Command values above 0xFF would be truncated by this cast; all defined values fit in
			// one byte.
			sendBuffer[IDX_CMD] = (byte)cmd;
			Array.Copy(payloadBuffer, 0, sendBuffer, IDX_DATA, payloadIdx);
			sendBuffer[IDX_DATA + payloadIdx] = calculateChecksum();

			return sendBuffer;
		}
		
		/// <summary>
		/// Calculate checks sum based upon content..
		/// </summary>
		/// <returns></returns>
		private byte calculateChecksum()
		{
			// Frame length: <size> + <type> + <cmd> + <payload> + <checksum>
			byte checksum;

			// Set checksum to all ones.
			checksum = 0xFF;

			// Include 'length' of frame including payload.
			checksum ^= (byte)(payloadIdx + 3);

			// Include 'type'.
			checksum ^= (byte)type;

			// Include 'cmd'.
			checksum ^= (byte)cmd;

			// Include 'payloadbuffer'.
			for(int i = 0; i < payloadIdx; i++)
			{
				checksum ^= payloadBuffer[i];
			}

			return checksum;
		}

		/// <summary>
		/// Defines equels operator, two DataFrame objects are equals if the content of the two frames are equal.
		/// </summary>
		/// <param name="df1">An DataFrame object.</param>
		/// <param name="df2">An DataFrame object.</param>
		/// <returns>True if df1 equals df2.</returns>
		public static bool operator == (DataFrame df1, DataFrame df2)
		{
			// A null operand equals only another null.
			if(((object) df1) == null || ((object) df2)==null)
			{
				return ((object) df1) == ((object) df2);
			}
			// Checksum and timestamp are left out because the checksum follows from the compared
			// fields.
			if(df1.Type != df2.Type)
			{
				return false;
			}
			if(df1.Command != df2.Command)
			{
				return false;
			}
			// check length first.
			if(df1.payloadIdx != df2.payloadIdx)
			{
				return false;
			}
			// check contents..
			for(int i=0; i<df1.payloadIdx; i++)
			{
				if(df1.payloadBuffer[i] != df2.payloadBuffer[i])
				{
					return false;
				}
			}
			// if we reach this point they are equals..return true.
			return true;
		}

		/// <summary>
		/// Defines not equals operator (inverse function of equals operator).
		/// </summary>
		/// <param name="df1">An DataFrame object.</param>
		/// <param name="df2">An DataFrame object.</param>
		/// <returns>False if df1 equals df2, otherwise true.</returns>
		public static bool operator !=(DataFrame df1, DataFrame df2)
		{
			return !(df1 == df2);
		}

		/// <summary>
		/// Defines if this DataFrame is equal to another DataFrame. 
		/// </summary>
		/// <param name="obj">Another DataFrame object</param>
		/// <returns>True if this object is equal to other DataFrame object.</returns>
		public override bool Equals(object obj)
		{
			if(!(obj is DataFrame))
			{
				return false;
			}
			return this == (DataFrame)obj;
		}
		   
		public override int GetHashCode()
		{
			// The payload's hash, so frames that are equal here, with equal payloads, hash alike.
			return base.GetHashCode();
		}

		/// <summary>
		/// When true, ToString writes the command name instead of its byte value, so the text is
		/// not a byte dump of the frame.
		/// </summary>
		public bool ToStringShowCmdAsEnum = true;
		
		#endregion

	}
}
