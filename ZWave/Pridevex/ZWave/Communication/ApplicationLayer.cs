using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using Pridevex.ZWave.Logging;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// The controller module's functions over a session layer, the node list it keeps, and the
	/// events of what the module reports by itself. Events are raised in order on one thread of
	/// the layer's own, never on the receive thread, since handlers call back into the layer.
	/// </summary>
	public class ApplicationLayer : IApplicationLayer, ISessionLayerAsyncCallback
	{
		/// <summary>The module operation whose callbacks are awaited.</summary>
		private enum Operation { Idle, Learn, Replace, AddRemove }

		private const byte STOP = 0x05;
		/// <summary>Function ids the layer sends itself; their late or repeated answers are dropped.</summary>
		private static readonly DataFrame.CommandType[] Answered = {
			DataFrame.CommandType.CmdSerialApiGetInitData, DataFrame.CommandType.CmdZWaveGetControllerCapabilities,
			DataFrame.CommandType.CmdSerialApiGetCapabilities, DataFrame.CommandType.CmdZWaveSendData,
			DataFrame.CommandType.CmdZWaveSendDataMulti, DataFrame.CommandType.CmdZWaveGetVersion,
			DataFrame.CommandType.CmdMemoryGetId, DataFrame.CommandType.CmdMemoryGetByte, DataFrame.CommandType.CmdMemoryPutByte,
			DataFrame.CommandType.CmdMemoryGetBuffer, DataFrame.CommandType.CmdMemoryPutBuffer,
			DataFrame.CommandType.CmdZWaveGetNodeProtocolInfo, DataFrame.CommandType.CmdZWaveSetDefault,
			DataFrame.CommandType.CmdZWaveAssignReturnRoute, DataFrame.CommandType.CmdZWaveDeleteReturnRoute,
			DataFrame.CommandType.CmdZWaveAddNodeToNetwork, DataFrame.CommandType.CmdZWaveRemoveNodeFromNetwork,
			DataFrame.CommandType.CmdZWaveCreateNewPrimary, DataFrame.CommandType.CmdZWaveControllerChange,
			DataFrame.CommandType.CmdZWaveSetLearnMode, DataFrame.CommandType.CmdZWaveAssignSucReturnRoute,
			DataFrame.CommandType.CmdZWaveEnableSuc, DataFrame.CommandType.CmdZWaveRequestNetworkUpdate,
			DataFrame.CommandType.CmdZWaveSetSucNodeId, DataFrame.CommandType.CmdZWaveGetSucNodeId,
			DataFrame.CommandType.CmdZWaveSendSucId, DataFrame.CommandType.CmdZWaveRequestNodeInfo,
			DataFrame.CommandType.CmdZWaveRemoveFailedNodeId, DataFrame.CommandType.CmdZWaveIsFailedNode,
			DataFrame.CommandType.CmdZWaveReplaceFailedNode };
		/// <summary>Break value of a send: a refused request gets no callback, and a callback of 0 is the last answer.</summary>
		private static readonly byte[] Refused = { 0x00 };

		private ISessionLayer session;
		private Thread dispatcher;
		private Queue<Action> events = new Queue<Action>();
		private ZWaveLogging log = ZWaveLogging.GetInstance("ApplicationLayer", false);
		/// <summary>The layer's own funcIDs run 0x80 to 0xFE, apart from the session's 1 to 0x7F.</summary>
		private byte funcId = 0xFE;

		private Library libraryType;
		private string libraryVersion = "";
		private byte chipType, chipRev, caps, initCaps, ownId;
		private byte[] apiCaps;
		private Node[] nodes = new Node[0];

		private Operation op;
		private DataFrame.CommandType opCmd = DataFrame.CommandType.CmdZWaveAddNodeToNetwork;
		private byte opFuncId, opNodeId;
		private Node opNode;
		private bool opReported;

		public event EventHandler<ApplicationCommandEventArgs> ApplicationCommandEvent;
		public event EventHandler<UnknownCommandEventArgs> UnknownCommandEvent;
		public event EventHandler<AddNodeEventArgs> AddNodeEvent;
		public event EventHandler<RemoveNodeEventArgs> RemoveNodeEvent;
		public event EventHandler<RequestNodeInfoEventArgs> RequestNodeInfoEvent;
		public event EventHandler<UpdateEventArgs> UpdateEvent;
		public event EventHandler<NodeFailedEventArgs> NodeFailedEvent;

		public ApplicationLayer()
		{
		}

		#region Open and close
		/// <summary>
		/// Loads the transport layer from the named assembly, opens the connection and reads the
		/// module's data and node list. Throws ApplicationLayerException, closed, when that fails.
		/// </summary>
		public void Open(string transportLayerLibrary, string connectionString)
		{
			Close();
			try
			{
				Assembly assembly = Assembly.Load(transportLayerLibrary);
				ITransportLayer transport = null;
				foreach (Type type in assembly.GetTypes())
				{
					if (transport == null && Array.Exists(type.GetInterfaces(), i => i.Name == "ITransportLayer"))
						transport = assembly.CreateInstance(type.FullName) as ITransportLayer;
				}
				if (transport == null)
					throw new ApplicationLayerException("No transport layer in " + transportLayerLibrary);
				Thread thread = new Thread(Dispatch);
				thread.IsBackground = true;
				lock (events)
				{
					dispatcher = thread;
				}
				thread.Start();
				SessionLayer s = new SessionLayer();
				s.SetCallbackHandler(this);
				s.Open(new FrameLayer(), transport, connectionString);
				session = s;
				ZWaveVersion();
				ZWaveSerialApiGetCapabilities();
				if (!Refresh())
					throw new ApplicationLayerException("The module doesn't answer");
			}
			catch (Exception e)
			{
				Close();
				throw e as ApplicationLayerException ?? new ApplicationLayerException(e.Message, e);
			}
		}

		/// <summary>
		/// Stops a pending operation, the event thread and the connection. Never throws.
		/// </summary>
		public void Close()
		{
			ISessionLayer s = session;
			Thread thread;
			try
			{
				if (op == Operation.Learn)
					Tell(DataFrame.CommandType.CmdZWaveSetLearnMode, 0, 0);
				else if (op == Operation.AddRemove)
					Tell(opCmd, STOP, 0);
			}
			catch (Exception e)
			{
				log.Write(e.Message);
			}
			op = Operation.Idle;
			lock (events)
			{
				thread = dispatcher;
				dispatcher = null;
				events.Clear();
				Monitor.PulseAll(events);
			}
			// The event thread may be blocked in a handler that waits for the caller.
			if (thread != null && thread != Thread.CurrentThread)
				thread.Join(500);
			session = null;
			try
			{
				if (s != null)
					s.Close();
			}
			catch (Exception e)
			{
				log.Write(e.Message);
			}
			nodes = new Node[0];
			apiCaps = null;
			libraryType = Library.None;
		}

		/// <summary>
		/// Reads the module's ids, roles and node list again; false when the module didn't answer.
		/// </summary>
		private bool Refresh()
		{
			int homeId;
			bool secondary;
			try
			{
				bool ok = ZWaveMemoryGetId(out homeId, out ownId) == TXStatus.CompleteOk;
				ok &= ZWaveGetControllerCapabilities(out secondary) == TXStatus.CompleteOk;
				ZWaveGetSucNodeId();
				EnumerateNodes();
				return ok;
			}
			catch (ApplicationLayerException e)
			{
				log.Write(e.Message);
				return false;
			}
		}
		#endregion

		#region Cached module data (no I/O)
		public Library LibraryType { get { return libraryType; } }
		public string LibraryVersion { get { return libraryVersion; } }
		public ChipType ChipType() { return (Pridevex.ZWave.Communication.ChipType)chipType; }
		public byte ChipRev() { return chipRev; }
		public bool ControllerIsSuc { get { return (caps & 0x10) != 0 || (initCaps & 0x08) != 0; } }
		public bool ControllerIsSis { get { return ControllerIsSuc && NodeIdServerPresent; } }
		public bool ControllerIsRealPrimary { get { return (caps & 0x08) != 0; } }
		public bool NodeIdServerPresent { get { return (caps & 0x04) != 0; } }
		/// <summary>The host serves its sleeping nodes when they wake up.</summary>
		public bool IsRealTimeSystem { get { return true; } }
		public Node[] NodeList { get { return nodes; } }
		public int GetNodeCount { get { return nodes.Length; } }
		public Node GetNode(byte nodeId) { return Array.Find(nodes, n => n.Id == nodeId); }
		public bool IsNodePresent(byte nodeId) { return GetNode(nodeId) != null; }
		#endregion

		#region Module information
		/// <summary>Reads the node list and every node's protocol information.</summary>
		public Node[] EnumerateNodes()
		{
			return ReadNodes(true);
		}

		/// <summary>Reads the node list; protocol information is read for new nodes only.</summary>
		public Node[] GetAllNodes()
		{
			return ReadNodes(false);
		}

		private Node[] ReadNodes(bool all)
		{
			byte[] r = Need(Ask(DataFrame.CommandType.CmdSerialApiGetInitData, 3000, 0), 3);
			int length = Math.Min(r[2], r.Length - 3);
			initCaps = r[1];
			chipType = r.Length > 3 + length ? r[3 + length] : (byte)0;
			chipRev = r.Length > 4 + length ? r[4 + length] : (byte)0;
			List<Node> list = new List<Node>();
			for (int id = 1; id <= length * 8; id++)
			{
				Node n = GetNode((byte)id);
				if (Bit(r, 3, id))
					list.Add(all || n == null ? ZWaveGetNodeProtocolInfo((byte)id) : n);
			}
			nodes = list.ToArray();
			return nodes;
		}

		/// <summary>The supported function ids, by protocol name (Cmd..., not an alias) where they have one, joined by commas.</summary>
		public string ZWaveSupportedSerialCmds()
		{
			if (apiCaps == null)
				ZWaveSerialApiGetCapabilities();
			byte[] c = apiCaps ?? new byte[0];
			List<string> names = new List<string>();
			for (int id = 1; id <= (c.Length - 8) * 8; id++)
			{
				if (Bit(c, 8, id))
					names.Add(Array.Find(Enum.GetNames(typeof(DataFrame.CommandType)), n => n.StartsWith("Cmd") && !n.StartsWith("CmdType") && (int)Enum.Parse(typeof(DataFrame.CommandType), n) == id) ?? "0x" + id.ToString("X2"));
			}
			return string.Join(",", names.ToArray());
		}

		public string ZWaveVersion()
		{
			byte[] r = Need(Ask(DataFrame.CommandType.CmdZWaveGetVersion, 2000, 0), 1);
			int end = Array.IndexOf(r, (byte)0);
			libraryVersion = Encoding.ASCII.GetString(r, 0, end < 0 ? r.Length - 1 : end);
			libraryType = (Library)r[r.Length - 1];
			return libraryVersion;
		}

		public TXStatus ZWaveSerialApiGetCapabilities()
		{
			byte[] r = Ask(DataFrame.CommandType.CmdSerialApiGetCapabilities, 3000, 0);
			if (r == null)
				return TXStatus.NoAcknowledge;
			apiCaps = r;
			return TXStatus.CompleteOk;
		}

		public TXStatus ZWaveGetControllerCapabilities(out bool isSecondary)
		{
			int r = First(Ask(DataFrame.CommandType.CmdZWaveGetControllerCapabilities, 3000, 0));
			isSecondary = r > 0 && (r & 0x01) != 0;
			if (r < 0)
				return TXStatus.NoAcknowledge;
			caps = (byte)r;
			return TXStatus.CompleteOk;
		}

		public TXStatus ZWaveMemoryGetId(out int homeId, out byte nodeId)
		{
			byte[] r = Ask(DataFrame.CommandType.CmdMemoryGetId, 3000, 0);
			homeId = 0;
			nodeId = 0;
			if (r == null || r.Length < 5)
				return TXStatus.NoAcknowledge;
			homeId = r[0] << 24 | r[1] << 16 | r[2] << 8 | r[3];
			nodeId = r[4];
			return TXStatus.CompleteOk;
		}

		public byte ZWaveGetSucNodeId()
		{
			return Need(Ask(DataFrame.CommandType.CmdZWaveGetSucNodeId, 3000, 0), 1)[0];
		}

		/// <summary>A known node is updated in place and returned, keeping its command classes.</summary>
		public Node ZWaveGetNodeProtocolInfo(byte nodeId)
		{
			byte[] r = Need(Ask(DataFrame.CommandType.CmdZWaveGetNodeProtocolInfo, 3000, 0, nodeId), 6);
			Node n = GetNode(nodeId);
			if (n == null)
				return new Node(nodeId, r[0], r[1], r[2], r[3], r[4], r[5]);
			n.Capability = r[0];
			n.Security = r[1];
			n.Reserved = r[2];
			n.Basic = r[3];
			n.Generic = r[4];
			n.Specific = r[5];
			return n;
		}

		public bool ZWaveSetNodeInformation(byte listening, byte generic, byte specific, byte[] commandClasses)
		{
			return Tell(DataFrame.CommandType.CmdSerialApiApplNodeInformation,
				Concat(new byte[] { (byte)(listening != 0 ? 1 : 0), generic, specific, (byte)commandClasses.Length }, commandClasses));
		}

		public TXStatus ZWaveSetDefault()
		{
			byte f;
			op = Operation.Idle;
			byte[] r = AskCallback(DataFrame.CommandType.CmdZWaveSetDefault, 5000, out f);
			return r != null && Refresh() ? TXStatus.CompleteOk : TXStatus.NoAcknowledge;
		}
		#endregion

		#region Application memory
		public byte[] ZWaveMemoryGetBuffer(uint offset, byte length)
		{
			return Need(Ask(DataFrame.CommandType.CmdMemoryGetBuffer, 3000, 0, Offset(offset, length)), 0);
		}

		public bool ZWaveMemoryPutByte(uint offset, byte value)
		{
			return First(Ask(DataFrame.CommandType.CmdMemoryPutByte, 3000, 0, Offset(offset, value))) > 0;
		}

		public bool ZWaveMemoryPutBuffer(uint offset, byte[] buffer, uint length)
		{
			TXStatus status;
			byte[] data = new byte[length];
			Array.Copy(buffer, data, length);
			DataPacket[] r = AskTwice(DataFrame.CommandType.CmdMemoryPutBuffer, 3000, new byte[0], out status,
				Concat(Offset(offset, (byte)(length >> 8), (byte)length), data));
			return First(r[0]) > 0 && !ReferenceEquals(r[1], null);
		}
		#endregion

		#region Sending and routes
		public TXStatus ZWaveSendData(byte nodeId, byte[] data, TXOption txOptions)
		{
			if (data == null || data.Length == 0)
				return TXStatus.FrameNotSent;
			return Send(DataFrame.CommandType.CmdZWaveSendData, 15000, Concat(new byte[] { nodeId, (byte)data.Length }, data, (byte)txOptions));
		}

		/// <summary>nodeIdList holds boxed node ids.</summary>
		public TXStatus ZWaveSendDataMulti(ArrayList nodeIdList, byte[] data, TXOption txOptions)
		{
			byte[] ids = new byte[nodeIdList.Count + 2];
			ids[0] = (byte)nodeIdList.Count;
			for (int i = 0; i < nodeIdList.Count; i++)
				ids[i + 1] = Convert.ToByte(nodeIdList[i]);
			ids[ids.Length - 1] = (byte)data.Length;
			return Send(DataFrame.CommandType.CmdZWaveSendDataMulti, 15000, Concat(ids, data, (byte)txOptions));
		}

		/// <summary>The node information comes later, as RequestNodeInfoEvent.</summary>
		public TXStatus ZWaveRequestNodeInfo(byte nodeId)
		{
			int r = First(Ask(DataFrame.CommandType.CmdZWaveRequestNodeInfo, 3000, 0, nodeId));
			return r < 0 ? TXStatus.NoAcknowledge : r == 0 ? TXStatus.FrameNotSent : TXStatus.Success;
		}

		public TXStatus ZWaveAssignReturnRoute(byte sourceNodeId, byte destinationNodeId)
		{
			return Send(DataFrame.CommandType.CmdZWaveAssignReturnRoute, 15000, sourceNodeId, destinationNodeId);
		}

		public TXStatus ZWaveDeleteReturnRoute(byte nodeId)
		{
			return Send(DataFrame.CommandType.CmdZWaveDeleteReturnRoute, 15000, nodeId);
		}

		public TXStatus ZWaveAssignSucReturnRoute(byte nodeId)
		{
			return Send(DataFrame.CommandType.CmdZWaveAssignSucReturnRoute, 15000, nodeId);
		}
		#endregion

		#region Adding and removing nodes, learn mode
		/// <summary>The first callback's status; later callbacks raise AddNodeEvent.</summary>
		public NodeStatus ZWaveAddNodeToNetwork(Mode mode)
		{
			return StartOperation(DataFrame.CommandType.CmdZWaveAddNodeToNetwork, (byte)(mode | Mode.OptionHighPower));
		}

		/// <summary>The first callback's status; later callbacks raise RemoveNodeEvent.</summary>
		public NodeStatus ZWaveRemoveNodeFromNetwork(Mode mode)
		{
			return StartOperation(DataFrame.CommandType.CmdZWaveRemoveNodeFromNetwork, (byte)(mode | Mode.OptionHighPower));
		}

		public NodeStatus ZWaveCreateNewPrimaryCtrl(CreateNewPrimaryControllerMode mode)
		{
			return StartOperation(DataFrame.CommandType.CmdZWaveCreateNewPrimary, (byte)mode);
		}

		public NodeStatus ZWaveControllerChange(ControllerChangeMode mode)
		{
			return StartOperation(DataFrame.CommandType.CmdZWaveControllerChange, (byte)mode);
		}

		/// <summary>
		/// Starts add, remove, create new primary or controller change; stops it again unless the
		/// module is ready.
		/// </summary>
		private NodeStatus StartOperation(DataFrame.CommandType cmd, byte mode)
		{
			byte f;
			op = Operation.Idle;
			opCmd = cmd;
			opNode = null;
			opReported = false;
			byte[] r = AskCallback(cmd, 3000, out f, mode);
			NodeStatus status = First(r) < 0 ? NodeStatus.NoResponse : (NodeStatus)r[0];
			opFuncId = f;
			if (status == NodeStatus.LEARN_READY)
				op = Operation.AddRemove;
			else
				Tell(cmd, STOP, 0);
			return status;
		}

		/// <summary>Learn mode's callbacks raise UpdateEvent.</summary>
		public bool ZWaveSetLearnMode(bool enable)
		{
			byte f = NextFuncId();
			op = enable ? Operation.Learn : Operation.Idle;
			opFuncId = f;
			return Tell(DataFrame.CommandType.CmdZWaveSetLearnMode, (byte)(enable ? 1 : 0), enable ? f : (byte)0);
		}

		/// <summary>Stops the pending add, remove, controller or learn operation.</summary>
		public bool ZWaveStopLearnMode()
		{
			byte f;
			Operation was = op;
			op = Operation.Idle;
			if (was == Operation.Learn)
				Tell(DataFrame.CommandType.CmdZWaveSetLearnMode, 0, 0);
			else
			{
				// The stop's callback (done) is its answer and is consumed here.
				if (was == Operation.AddRemove)
					AskCallback(opCmd, 2000, out f, STOP);
				Tell(opCmd, STOP, 0);
			}
			if (was == Operation.AddRemove && opCmd == DataFrame.CommandType.CmdZWaveControllerChange)
				Refresh();
			return true;
		}

		public bool ZWaveReplicationReceiveComplete()
		{
			return Tell(DataFrame.CommandType.CmdZWaveReplicationCommandComplete);
		}
		#endregion

		#region SUC and SIS
		public bool ZWaveEnableSuc(bool enable, byte capabilities)
		{
			bool secondary;
			bool ok = First(Ask(DataFrame.CommandType.CmdZWaveEnableSuc, 3000, 0, (byte)(enable ? 1 : 0), capabilities)) > 0;
			ZWaveGetControllerCapabilities(out secondary);
			return ok;
		}

		public bool ZWaveSetSelfAsSuc(bool enable, byte capabilities, out byte sucNodeId)
		{
			bool secondary;
			ZWaveEnableSuc(enable, capabilities);
			// The set's callback comes later and is dropped.
			bool ok = First(Ask(DataFrame.CommandType.CmdZWaveSetSucNodeId, 3000, NextFuncId(), ownId, (byte)(enable ? 1 : 0), 0, capabilities)) > 0;
			sucNodeId = (byte)Math.Max(0, First(Ask(DataFrame.CommandType.CmdZWaveGetSucNodeId, 3000, 0)));
			ZWaveGetControllerCapabilities(out secondary);
			return ok;
		}

		public TXStatus ZWaveSendSucId(byte nodeId, TXOption txOptions)
		{
			return Send(DataFrame.CommandType.CmdZWaveSendSucId, 15000, nodeId, (byte)txOptions);
		}

		/// <summary>Success when the update is done; abort, wait, disabled and overflow are CompleteFail.</summary>
		public TXStatus ZWaveRequestNetworkUpdate()
		{
			TXStatus status = Send(DataFrame.CommandType.CmdZWaveRequestNetworkUpdate, 30000);
			return status != TXStatus.Success && status < TXStatus.CompleteVerified ? TXStatus.CompleteFail : status;
		}
		#endregion

		#region Failed nodes
		public bool ZWaveIsFailedNode(byte nodeId)
		{
			return First(Ask(DataFrame.CommandType.CmdZWaveIsFailedNode, 3000, 0, nodeId)) > 0;
		}

		/// <summary>The answer (start code) and the callback (NodeFailedStatus, null if none came).</summary>
		public DataPacket[] ZWaveRemoveFailedNodeId(byte nodeId)
		{
			TXStatus status;
			DataPacket[] r = AskTwice(DataFrame.CommandType.CmdZWaveRemoveFailedNodeId, 30000, new byte[] { 0x02, 0x04, 0x08, 0x10, 0x20 }, out status, nodeId);
			if (ReferenceEquals(r[0], null))
				throw new ApplicationLayerException("No answer from the module");
			if (First(r[1]) == (int)NodeFailedStatus.Removed)
				SetNode(nodeId, null);
			return r;
		}

		/// <summary>The start code and the later callbacks raise NodeFailedEvent; false when the module didn't answer.</summary>
		public bool ZWaveReplaceFailedNode(byte nodeId)
		{
			byte f = NextFuncId();
			op = Operation.Replace;
			opFuncId = f;
			opNodeId = nodeId;
			int start = First(Ask(DataFrame.CommandType.CmdZWaveReplaceFailedNode, 3000, f, nodeId));
			if (start != 0)
				op = Operation.Idle;
			if (start < 0)
				return false;
			Post(delegate { Fire(NodeFailedEvent, new NodeFailedEventArgs((byte)start, true)); });
			return true;
		}
		#endregion

		#region Asynchronous frames
		/// <summary>
		/// Called on the receive thread: the frame is handled on the event thread.
		/// </summary>
		public void DataPacketReceived(DataFrame.CommandType cmd, DataPacket packet)
		{
			Post(delegate { Route(cmd, packet); });
		}

		private void Route(DataFrame.CommandType cmd, DataPacket packet)
		{
			byte[] p = packet.GetPayload();
			bool ours = p.Length > 1 && p[0] == opFuncId;
			if (cmd == DataFrame.CommandType.CmdApplicationCommandHandler)
				Fire(ApplicationCommandEvent, new ApplicationCommandEventArgs(packet));
			else if (cmd == DataFrame.CommandType.CmdApplicationControllerUpdate && p.Length > 1)
				ControllerUpdate(p);
			else if (cmd == opCmd && ours && op == Operation.AddRemove)
				NodeCallback(cmd, p);
			else if (cmd == DataFrame.CommandType.CmdZWaveSetLearnMode && ours && op == Operation.Learn)
			{
				// 0x06 done, 0x07 failed, 0x80 deleted
				if (p[1] >= 0x06)
				{
					Tell(DataFrame.CommandType.CmdZWaveSetLearnMode, 0, 0);
					op = Operation.Idle;
					Refresh();
					Fire(UpdateEvent, new UpdateEventArgs(p[1], p.Length > 2 ? p[2] : (byte)0));
				}
			}
			else if (cmd == DataFrame.CommandType.CmdZWaveReplaceFailedNode && ours && op == Operation.Replace)
			{
				if (p[1] == (byte)NodeFailedStatus.NodeReplaceProcessCompleted)
					SetNode(opNodeId, ZWaveGetNodeProtocolInfo(opNodeId));
				if (p[1] >= (byte)NodeFailedStatus.NodeReplaceProcessCompleted)
					op = Operation.Idle;
				Fire(NodeFailedEvent, new NodeFailedEventArgs(p[1], false));
			}
			else if (Array.IndexOf(Answered, cmd) >= 0)
				log.Write("Dropped " + cmd + ": " + packet);
			else if (p.Length > 0)
				Fire(UnknownCommandEvent, new UnknownCommandEventArgs(packet));
		}

		/// <summary>Application controller update: [state, nodeId, length, basic, generic, specific, classes...].</summary>
		private void ControllerUpdate(byte[] p)
		{
			byte id = p[1];
			bool secondary;
			switch (p[0])
			{
				case 0x84: // node information received
					Node info = Info(id, p, 2), n = GetNode(id);
					if (n != null)
						n.SupportedCmdClasses = info.SupportedCmdClasses;
					Fire(RequestNodeInfoEvent, new RequestNodeInfoEventArgs(n ?? info));
					break;
				case 0x81: // node information request failed
					Fire(RequestNodeInfoEvent, new RequestNodeInfoEventArgs(null));
					break;
				case 0x40: // another controller added a node
					Node added = ZWaveGetNodeProtocolInfo(id);
					SetNode(id, added);
					Fire(AddNodeEvent, new AddNodeEventArgs(added, DataFrame.CommandType.APPLICATION_UPDATE, NodeStatus.DONE, false));
					break;
				case 0x20: // another controller removed a node
					Node removed = GetNode(id);
					SetNode(id, null);
					Fire(RemoveNodeEvent, new RemoveNodeEventArgs(removed, DataFrame.CommandType.APPLICATION_UPDATE));
					break;
				case 0x82: // node information request done
					break;
				case 0x10: // new SUC id
					ZWaveGetControllerCapabilities(out secondary);
					Fire(UpdateEvent, new UpdateEventArgs(p[0], id));
					break;
				default:
					Fire(UpdateEvent, new UpdateEventArgs(p[0], id));
					break;
			}
		}

		/// <summary>
		/// A callback of add, remove, create new primary or controller change:
		/// [funcID, status, nodeId, length, basic, generic, specific, classes...].
		/// </summary>
		private void NodeCallback(DataFrame.CommandType cmd, byte[] p)
		{
			byte status = p[1], id = p.Length > 2 ? p[2] : (byte)0;
			bool remove = cmd == DataFrame.CommandType.CmdZWaveRemoveNodeFromNetwork;
			if (status == (byte)NodeStatus.ADDING_SLAVE || status == (byte)NodeStatus.ADDING_CONTROLLER)
				opNode = remove && (id == 0 || GetNode(id) != null) ? GetNode(id) : Info(id, p, 3);
			else if (remove && status == (byte)NodeStatus.DONE)
			{
				byte gone = id != 0 || opNode == null ? id : opNode.Id;
				Node n = GetNode(gone) ?? opNode;
				SetNode(gone, null);
				op = Operation.Idle;
				Fire(RemoveNodeEvent, new RemoveNodeEventArgs(n, cmd));
			}
			else if (remove && status == (byte)NodeStatus.FAILED)
			{
				op = Operation.Idle;
				Fire(RemoveNodeEvent, new RemoveNodeEventArgs(null, cmd));
			}
			else if (!remove && status >= (byte)NodeStatus.PROTOCOL_DONE && status <= (byte)NodeStatus.FAILED)
			{
				if (status != (byte)NodeStatus.FAILED && !opReported && (id != 0 || opNode != null))
				{
					// Protocol done, or done standing in for it: one event per operation.
					opReported = true;
					Node n = ZWaveGetNodeProtocolInfo(id != 0 ? id : opNode.Id);
					n.SupportedCmdClasses = opNode != null ? opNode.SupportedCmdClasses : new byte[0];
					SetNode(n.Id, n);
					Fire(AddNodeEvent, new AddNodeEventArgs(n, cmd, (NodeStatus)status, true));
				}
				if (status == (byte)NodeStatus.PROTOCOL_DONE)
					return;
				Tell(cmd, STOP, 0);
				op = Operation.Idle;
				if (status == (byte)NodeStatus.FAILED)
					Fire(AddNodeEvent, new AddNodeEventArgs(opNode, cmd, NodeStatus.FAILED, false));
			}
		}

		/// <summary>
		/// A node from node information, p[at] being its length, then basic, generic, specific and
		/// the command classes; capability, security and reserved are the known node's.
		/// </summary>
		private Node Info(byte id, byte[] p, int at)
		{
			int length = p.Length > at ? Math.Min(p[at], p.Length - at - 1) : 0;
			byte[] info = new byte[Math.Max(length, 3)];
			if (length > 0)
				Array.Copy(p, at + 1, info, 0, length);
			byte[] classes = new byte[info.Length - 3];
			Array.Copy(info, 3, classes, 0, classes.Length);
			Node n = GetNode(id) ?? new Node(id, 0, 0, 0, 0, 0, 0);
			return new Node(id, n.Capability, n.Security, n.Reserved, info[0], info[1], info[2], classes);
		}

		/// <summary>Puts n in the node list in place of node id, or only removes node id when n is null.</summary>
		private void SetNode(byte id, Node n)
		{
			List<Node> list = new List<Node>(nodes);
			list.RemoveAll(x => x.Id == id);
			if (n != null)
				list.Add(n);
			list.Sort((a, b) => a.Id.CompareTo(b.Id));
			nodes = list.ToArray();
		}
		#endregion

		#region Event thread
		private void Post(Action action)
		{
			lock (events)
			{
				if (dispatcher != null)
				{
					events.Enqueue(action);
					Monitor.Pulse(events);
				}
			}
		}

		/// <summary>Runs the queued frames and events in order until Close.</summary>
		private void Dispatch()
		{
			while (true)
			{
				Action action;
				lock (events)
				{
					while (dispatcher == Thread.CurrentThread && events.Count == 0)
						Monitor.Wait(events);
					if (dispatcher != Thread.CurrentThread)
						return;
					action = events.Dequeue();
				}
				try
				{
					action();
				}
				catch (Exception e)
				{
					log.Write(e.ToString());
				}
			}
		}

		private void Fire<T>(EventHandler<T> handler, T args) where T : EventArgs
		{
			if (handler == null)
				return;
			foreach (EventHandler<T> h in handler.GetInvocationList())
			{
				try
				{
					h(this, args);
				}
				catch (Exception e)
				{
					log.Write(e.ToString());
				}
			}
		}
		#endregion

		#region Requests
		/// <summary>Runs a session call; a closed layer or a broken transport gives failed.</summary>
		private T Run<T>(Func<ISessionLayer, T> call, T failed)
		{
			ISessionLayer s = session;
			if (s == null)
				return failed;
			try
			{
				return call(s);
			}
			catch (FrameLayerException e)
			{
				log.Write(e.Message);
				return failed;
			}
		}

		/// <summary>A request with no answer; a funcID, if any, is the payload's last byte.</summary>
		private bool Tell(DataFrame.CommandType cmd, params byte[] payload)
		{
			return Run(s => s.RequestWithNoResponse(cmd, new DataPacket(payload)), false);
		}

		/// <summary>
		/// A request answered by one frame: the answer's payload, or null when none came in time.
		/// A funcID other than 0 is appended, and the callbacks with it come asynchronously.
		/// </summary>
		private byte[] Ask(DataFrame.CommandType cmd, int timeout, byte funcId, params byte[] payload)
		{
			DataPacket request = new DataPacket(payload), response = null;
			request.SequenceNumber = funcId;
			TXStatus status = Run(s => s.RequestWithResponse(cmd, request, out response, false, timeout), TXStatus.NoAcknowledge);
			return status == TXStatus.CompleteOk ? response.GetPayload() : null;
		}

		/// <summary>
		/// A request whose first callback is its answer: the callback without its funcID, or null.
		/// funcId is the request's funcID, which the later callbacks carry.
		/// </summary>
		private byte[] AskCallback(DataFrame.CommandType cmd, int timeout, out byte funcId, params byte[] payload)
		{
			DataPacket request = new DataPacket(payload), response = null;
			TXStatus status = Run(s => s.RequestWithResponse(cmd, request, out response, true, timeout), TXStatus.NoAcknowledge);
			funcId = request.SequenceNumber;
			return status == TXStatus.CompleteOk ? response.GetPayload() : null;
		}

		/// <summary>
		/// A request answered by a response and then one callback (without its funcID); a slot is
		/// null when its answer didn't come. The wait ends early when the first byte of an answer
		/// is in breakVal.
		/// </summary>
		private DataPacket[] AskTwice(DataFrame.CommandType cmd, int timeout, byte[] breakVal, out TXStatus status, params byte[] payload)
		{
			DataPacket request = new DataPacket(payload);
			DataPacket[] r = new DataPacket[2];
			status = Run(s => s.RequestWithVariableReturnsAndResponses(cmd, request, ref r, breakVal, true, timeout), TXStatus.NoAcknowledge);
			return r;
		}

		/// <summary>A request whose callback carries a transmit status: that status, or the layer's own.</summary>
		private TXStatus Send(DataFrame.CommandType cmd, int timeout, params byte[] payload)
		{
			TXStatus status;
			DataPacket[] r = AskTwice(cmd, timeout, Refused, out status, payload);
			if (First(r[0]) < 0)
				return TXStatus.NoAcknowledge;
			if (First(r[0]) == 0)
				return TXStatus.FrameNotSent;
			if (status == TXStatus.ResMissing || First(r[1]) < 0)
				return TXStatus.ApplicationStsNoResponse;
			return (TXStatus)First(r[1]);
		}

		private byte NextFuncId()
		{
			lock (events)
			{
				funcId = (byte)(funcId >= 0xFE ? 0x80 : funcId + 1);
				return funcId;
			}
		}

		/// <summary>The answer, or ApplicationLayerException when none or a too short one came.</summary>
		private static byte[] Need(byte[] answer, int length)
		{
			if (answer == null || answer.Length < length)
				throw new ApplicationLayerException("No answer from the module");
			return answer;
		}

		/// <summary>The first byte, or -1 when there is none.</summary>
		private static int First(byte[] payload)
		{
			return payload == null || payload.Length == 0 ? -1 : payload[0];
		}

		private static int First(DataPacket packet)
		{
			return ReferenceEquals(packet, null) ? -1 : First(packet.GetPayload());
		}

		/// <summary>Whether node or function id is set in the bit mask that starts at b[offset].</summary>
		private static bool Bit(byte[] b, int offset, int id)
		{
			return (b[offset + (id - 1) / 8] & (1 << ((id - 1) % 8))) != 0;
		}

		private static byte[] Concat(byte[] head, byte[] data, params byte[] tail)
		{
			byte[] r = new byte[head.Length + data.Length + tail.Length];
			head.CopyTo(r, 0);
			data.CopyTo(r, head.Length);
			tail.CopyTo(r, head.Length + data.Length);
			return r;
		}

		/// <summary>A 16-bit memory offset, most significant byte first, then tail.</summary>
		private static byte[] Offset(uint offset, params byte[] tail)
		{
			if (offset > 0xFFFF)
				throw new ArgumentOutOfRangeException("offset");
			return Concat(new byte[] { (byte)(offset >> 8), (byte)offset }, tail);
		}
		#endregion
	}
}
