/*
 * Declares the controller-module contract that ApplicationLayer implements. Open must come first,
 * since it fills the cached properties and node list and Close empties them. Requests block until
 * the module answers or a timeout passes, while add, remove, learn and replace operations report
 * their later progress through the events.
 */
using System;
using System.Collections;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// The controller module's functions, the node list it keeps, and the events of what the
	/// module reports by itself. Events come on a thread of the layer's own.
	/// </summary>
	public interface IApplicationLayer
	{
		/// <summary>
		/// In ApplicationLayer, Open calls Close first, so a second Open replaces the connection;
		/// when it fails it leaves the layer closed and throws ApplicationLayerException.
		/// </summary>
		void Open(string transportLayerLibrary, string connectionString);
		void Close();

		event EventHandler<ApplicationCommandEventArgs> ApplicationCommandEvent;
		event EventHandler<UnknownCommandEventArgs> UnknownCommandEvent;
		event EventHandler<AddNodeEventArgs> AddNodeEvent;
		event EventHandler<RemoveNodeEventArgs> RemoveNodeEvent;
		event EventHandler<RequestNodeInfoEventArgs> RequestNodeInfoEvent;
		event EventHandler<UpdateEventArgs> UpdateEvent;
		event EventHandler<NodeFailedEventArgs> NodeFailedEvent;

		/// <summary>
		/// These members, down to IsNodePresent, read cached values and do no I/O; they hold
		/// nothing until Open succeeds.
		/// </summary>
		Library LibraryType { get; }
		string LibraryVersion { get; }
		ChipType ChipType();
		byte ChipRev();
		bool ControllerIsSuc { get; }
		bool ControllerIsSis { get; }
		bool ControllerIsRealPrimary { get; }
		bool NodeIdServerPresent { get; }
		bool IsRealTimeSystem { get; }
		Node[] NodeList { get; }
		int GetNodeCount { get; }
		Node GetNode(byte nodeId);
		bool IsNodePresent(byte nodeId);
		/// <summary>
		/// EnumerateNodes rereads every node's protocol information; GetAllNodes keeps the nodes
		/// already known and queries only new ids.
		/// </summary>
		Node[] EnumerateNodes();
		Node[] GetAllNodes();
		string ZWaveSupportedSerialCmds();

		string ZWaveVersion();
		TXStatus ZWaveSerialApiGetCapabilities();
		TXStatus ZWaveGetControllerCapabilities(out bool isSecondary);
		TXStatus ZWaveMemoryGetId(out int homeId, out byte nodeId);
		byte ZWaveGetSucNodeId();
		Node ZWaveGetNodeProtocolInfo(byte nodeId);
		bool ZWaveSetNodeInformation(byte listening, byte generic, byte specific, byte[] commandClasses);
		TXStatus ZWaveSetDefault();

		byte[] ZWaveMemoryGetBuffer(uint offset, byte length);
		bool ZWaveMemoryPutBuffer(uint offset, byte[] buffer, uint length);
		bool ZWaveMemoryPutByte(uint offset, byte value);

		TXStatus ZWaveSendData(byte nodeId, byte[] data, TXOption txOptions);
		TXStatus ZWaveSendDataMulti(ArrayList nodeIdList, byte[] data, TXOption txOptions);
		TXStatus ZWaveRequestNodeInfo(byte nodeId);
		TXStatus ZWaveAssignReturnRoute(byte sourceNodeId, byte destinationNodeId);
		TXStatus ZWaveDeleteReturnRoute(byte nodeId);
		TXStatus ZWaveAssignSucReturnRoute(byte nodeId);

		/// <summary>
		/// The four starters return the first callback's status, and unless it is LEARN_READY the
		/// operation is stopped again; ZWaveStopLearnMode ends whichever operation is pending.
		/// </summary>
		NodeStatus ZWaveAddNodeToNetwork(Mode mode);
		NodeStatus ZWaveRemoveNodeFromNetwork(Mode mode);
		NodeStatus ZWaveCreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode);
		NodeStatus ZWaveControllerChange(ControllerChangeMode mode);
		bool ZWaveSetLearnMode(bool enable);
		bool ZWaveStopLearnMode();
		bool ZWaveReplicationReceiveComplete();

		bool ZWaveEnableSuc(bool enable, byte capabilities);
		bool ZWaveSetSelfAsSuc(bool enable, byte capabilities, out byte sucNodeId);
		TXStatus ZWaveSendSucId(byte nodeId, TXOption txOptions);
		TXStatus ZWaveRequestNetworkUpdate();

		bool ZWaveIsFailedNode(byte nodeId);
		/// <summary>
		/// Element 0 is the answer and element 1 the callback or null; the node leaves the list
		/// only when the callback says Removed.
		/// </summary>
		DataPacket[] ZWaveRemoveFailedNodeId(byte nodeId);
		bool ZWaveReplaceFailedNode(byte nodeId);
	}
}
