// Stand-in for the controller module's network (node 1) and its radio nodes: every answer is
// computed from the state kept here. Nodes at start: 1 this controller, 2 a binary switch that
// meters power, 3 a sleeping multilevel sensor, 4 a sleeping thermostat. Excluded or orphaned
// devices wait in a pool under their last id and can be included again with "press <id>";
// "press <id> mains" includes a new mains-powered (listening) multilevel sensor instead of a switch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZWaveModule
{
	/// <summary>
	/// Answers host requests by function id, each in two steps: a response right away (frame type
	/// 1) and, where the function has one, a later callback (type 0) queued on the worker with a
	/// delay of 20 to 2000 ms. Network keeps the node table, the pool of devices outside the
	/// network and a 64 KiB memory image. Console lines play the devices' buttons, wake-ups and
	/// failures. Add, remove, new-primary, controller-shift, replace and learn first store their
	/// mode in op, and a later "press" completes them. Commands sent to a device reach Receive,
	/// which changes the Dev's fields and reports back through callback 0x04.
	/// </summary>
	enum Kind { Controller, Switch, Sensor, Thermostat }

	/// <summary>One device: its node information and the state its commands read and change.</summary>
	class Dev
	{
		public Kind Kind;
		public byte Id;
		public byte[] Info;
		public bool Dead, Failed, Awake, SleepAsked, Mains;
		public int AwakeGen;
		public byte Level, Battery, Target = 1, OvType, OvState = 0x7F, Clock, Minute, Counter, NewCounter;
		public byte FwMajor = 1, FwMinor, NewMajor, NewMinor;
		public ushort Mid, Type, Product, CalibTime;
		public double Load = 60, Wh, Temp = 21.5;
		public DateTime Since = DateTime.UtcNow;
		public int Interval = 3600, FwNext, FwBatchEnd, FwSum, FwBytes;
		public List<byte> Fw, Routes = new List<byte>();
		public bool SucRoute;
		public List<byte>[] Groups = { new List<byte>(), new List<byte>() };
		public SortedDictionary<byte, byte[]> Config = new SortedDictionary<byte, byte[]>();
		public byte[][] Schedule = new byte[8][];
		public HashSet<byte> Pending = new HashSet<byte>();

		public Dev(Kind kind)
		{
			Kind = kind;
			switch (kind)
			{
				case Kind.Controller: Info = new byte[] { 0x02, 0x02, 0x01, 0x21 }; break;
				case Kind.Switch:
					Info = new byte[] { 0x04, 0x10, 0x01, 0x20, 0x25, 0x27, 0x31, 0x32, 0x72, 0x86, 0x7A, 0x9F };
					Mid = 0x008E; Type = 0x0101; Product = 0x0101;
					break;
				case Kind.Sensor:
					Info = new byte[] { 0x04, 0x21, 0x01, 0x20, 0x31, 0x70, 0x72, 0x7A, 0x80, 0x84, 0x85, 0x86 };
					Mid = 0x0100; Type = 0x0201; Product = 0x0101; Battery = 90;
					break;
				default:
					Info = new byte[] { 0x04, 0x08, 0x02, 0x46, 0x72, 0x7A, 0x80, 0x81, 0x84, 0x86, 0x8F };
					Mid = 0x0101; Type = 0x0301; Product = 0x0101; Battery = 80;
					break;
			}
		}

		public bool Listening { get { return Kind == Kind.Controller || Kind == Kind.Switch || Mains; } }
		public bool Reachable { get { return !Dead && (Listening || Awake); } }
		public double Power { get { return Level != 0 ? Load : 0; } }

		/// <summary>Counts the energy used since the last call (the switch's meter).</summary>
		public double Energy()
		{
			DateTime now = DateTime.UtcNow;
			// The meter multiplies a fixed Load by the wall-clock time since the last call,
			// whereas a real metering switch measures the power it draws.
			Wh += Power * (now - Since).TotalHours;
			Since = now;
			return Wh;
		}
	}

	/// <summary>
	/// The controller module's side of the host protocol: one method per function id, the network
	/// operations (add, remove, learn, replace, new primary, controller change) and the devices.
	/// </summary>
	class Network
	{
		enum Op { Idle, Add, Remove, Primary, Shift, Learn, Replace }
		const int AwakeMs = 10000;
		readonly Link link;
		readonly Worker worker;
		readonly Dictionary<byte, Action<byte[]>> functions = new Dictionary<byte, Action<byte[]>>();
		readonly SortedDictionary<byte, Dev> nodes = new SortedDictionary<byte, Dev>();
		readonly List<Dev> pool = new List<Dev>();
		readonly byte[] memory = new byte[0x10000];
		uint home = 0xC0DE0001, ownHome = 0xC0DE0001, otherHome = 0xC0DE8000;
		byte own = 1, sucId, sucCaps;
		bool secondary, joined, sucEnabled;
		Op op;
		byte opFn, opF, opNode, opFailed;
		bool opDone;
		Action replicated;
		Dev self;

		public Network(Link link, Worker worker)
		{
			this.link = link;
			this.worker = worker;
			self = new Dev(Kind.Controller) { Id = 1 };
			nodes[1] = self;
			Put(new Dev(Kind.Switch), 2);
			Put(new Dev(Kind.Sensor), 3);
			Put(new Dev(Kind.Thermostat), 4);
			functions[0x02] = InitData;
			functions[0x03] = p => { self.Info = new byte[] { 0x02, p[1], p[2] }.Concat(p.Skip(4).Take(p[3])).ToArray(); };
			functions[0x05] = p => Res(0x05, Caps());
			functions[0x07] = ApiCapabilities;
			functions[0x13] = SendData;
			functions[0x14] = SendDataMulti;
			// The version text and the byte after it are fixed here, whereas a real module reports
			// the version of the library it runs.
			functions[0x15] = p => Res(0x15, Encoding.ASCII.GetBytes("Module 2.78\0").Concat(new byte[] { 0x01 }).ToArray());
			functions[0x20] = p => Res(0x20, (byte)(home >> 24), (byte)(home >> 16), (byte)(home >> 8), (byte)home, own);
			functions[0x22] = p => { memory[p[0] << 8 | p[1]] = p[2]; Res(0x22, 1); };
			functions[0x23] = p => Res(0x23, memory.Skip(p[0] << 8 | p[1]).Take(p[2]).ToArray());
			functions[0x24] = MemoryPutBuffer;
			functions[0x41] = p => Res(0x41, nodes.ContainsKey(p[0]) ? ProtocolInfo(nodes[p[0]]) : new byte[6]);
			functions[0x42] = SetDefault;
			functions[0x44] = p => { Action a = replicated; replicated = null; if (a != null) a(); };
			functions[0x46] = p => Route(0x46, p[0], p[1], p[2]);
			functions[0x47] = p => Route(0x47, p[0], 0, p[1]);
			functions[0x4A] = p => Operation(0x4A, p);
			functions[0x4B] = p => Operation(0x4B, p);
			functions[0x4C] = p => Operation(0x4C, p);
			functions[0x4D] = p => Operation(0x4D, p);
			functions[0x50] = LearnMode;
			functions[0x51] = p => Route(0x51, p[0], 0, p[1]);
			functions[0x52] = p => { sucEnabled = p[0] != 0; sucCaps = p[1]; Res(0x52, 1); };
			functions[0x53] = RequestNetworkUpdate;
			functions[0x54] = SetSucNodeId;
			functions[0x56] = p => Res(0x56, sucId);
			functions[0x57] = p => Route(0x57, p[0], 0, p[2]);
			functions[0x60] = RequestNodeInfo;
			functions[0x61] = RemoveFailedNode;
			functions[0x62] = p => Res(0x62, (byte)(Node(p[0]) != null && Node(p[0]).Failed ? 1 : 0));
			functions[0x63] = ReplaceFailedNode;
		}

		void Put(Dev d, byte id)
		{
			d.Id = id;
			nodes[id] = d;
		}

		Dev Node(byte id)
		{
			Dev d;
			return id != own && nodes.TryGetValue(id, out d) ? d : null;
		}

		/// <summary>A host request (type 0) for a function id; unknown ids get no answer.</summary>
		public void Handle(byte function, byte[] p)
		{
			Action<byte[]> f;
			if (functions.TryGetValue(function, out f))
				f(p);
			else
				Program.Log("function " + function.ToString("X2") + " not supported: no answer");
		}

		void Res(byte function, params byte[] payload)
		{
			link.Send(0x01, function, payload);
		}

		void Cb(byte function, params byte[] payload)
		{
			link.Send(0x00, function, payload);
		}

		byte Caps()
		{
			bool sis = sucId != 0 && sucId == own && (sucCaps & 1) != 0;
			return (byte)((secondary ? 0x01 : 0x08) | (joined ? 0x02 : 0) | (sis ? 0x04 : 0) | (sucId != 0 && sucId == own ? 0x10 : 0));
		}

		static byte[] ProtocolInfo(Dev d)
		{
			return new byte[] { (byte)(d.Listening ? 0xD3 : 0x53), (byte)(d.Kind == Kind.Controller ? 0x06 : 0x1C), 0, d.Info[0], d.Info[1], d.Info[2] };
		}

		static byte[] NodeInfo(byte status, byte id, Dev d)
		{
			return new byte[] { status, id, (byte)d.Info.Length }.Concat(d.Info).ToArray();
		}

		void InitData(byte[] p)
		{
			byte[] r = new byte[34];
			r[0] = 0x05;
			r[1] = (byte)((secondary ? 0x04 : 0) | (sucId != 0 && sucId == own ? 0x08 : 0));
			r[2] = 29;
			foreach (byte id in nodes.Keys)
				r[3 + (id - 1) / 8] |= (byte)(1 << ((id - 1) % 8));
			r[32] = 0x02;
			r[33] = 0x01;
			Res(0x02, r);
		}

		void ApiCapabilities(byte[] p)
		{
			byte[] r = new byte[40];
			r[0] = 1;
			r[3] = 0x01;
			r[5] = 0x01;
			r[7] = 0x01;
			foreach (byte id in functions.Keys)
				r[8 + (id - 1) / 8] |= (byte)(1 << ((id - 1) % 8));
			Res(0x07, r);
		}

		void MemoryPutBuffer(byte[] p)
		{
			int offset = p[0] << 8 | p[1], length = p[2] << 8 | p[3];
			Array.Copy(p, 4, memory, offset, length);
			Res(0x24, 1);
			worker.At(20, () => Cb(0x24, p[p.Length - 1]));
		}

		void SetDefault(byte[] p)
		{
			worker.At(200, () =>
			{
				foreach (Dev d in nodes.Values.Where(d => d != self).ToList())
					Orphan(d);
				nodes.Clear();
				home = ++ownHome;
				own = 1;
				Put(self, 1);
				sucId = 0;
				secondary = joined = sucEnabled = false;
				op = Op.Idle;
				Program.Log("network reset: home " + home.ToString("X8") + ", node 1 only");
				Cb(0x42, p[0]);
			});
		}

		void Orphan(Dev d)
		{
			nodes.Remove(d.Id);
			d.Awake = d.Dead = d.Failed = false;
			pool.Add(d);
		}

		// ---- sending to nodes ----

		void SendData(byte[] p)
		{
			byte id = p[0], f = p[p.Length - 1];
			byte[] data = p.Skip(2).Take(p[1]).ToArray();
			Res(0x13, 1);
			worker.At(30, () =>
			{
				List<Dev> to = id == 0xFF ? nodes.Values.Where(d => d != self && d.Reachable).ToList() : new List<Dev>();
				Dev n = Node(id);
				if (n != null && n.Reachable)
					to.Add(n);
				else if (n != null && n.Dead)
					n.Failed = true;
				Cb(0x13, f, (byte)(id == 0xFF || to.Count > 0 ? 0 : 1));
				foreach (Dev d in to)
				{
					d.Failed = false;
					Receive(d, data);
				}
			});
		}

		void SendDataMulti(byte[] p)
		{
			int n = p[0];
			byte[] ids = p.Skip(1).Take(n).ToArray();
			byte[] data = p.Skip(n + 2).Take(p[n + 1]).ToArray();
			Res(0x14, 1);
			worker.At(30, () =>
			{
				List<Dev> to = ids.Select(Node).Where(d => d != null && d.Reachable).ToList();
				Cb(0x14, p[p.Length - 1], (byte)(to.Count == ids.Length ? 0 : 1));
				foreach (Dev d in to)
					Receive(d, data);
			});
		}

		void RequestNodeInfo(byte[] p)
		{
			Dev d = p[0] == own ? self : Node(p[0]);
			Res(0x60, 1);
			// The request goes out at once: the node answers if it is awake now.
			byte[] info = d != null && d.Reachable ? NodeInfo(0x84, d.Id, d) : new byte[] { 0x81, 0, 0 };
			worker.At(50, () => Cb(0x49, info));
		}

		/// <summary>Assign (0x46) / delete (0x47) return routes, assign SUC route (0x51), send SUC id (0x57).</summary>
		void Route(byte function, byte id, byte to, byte f)
		{
			Dev d = Node(id);
			byte status = (byte)(d == null || !d.Reachable ? 1 : function == 0x46 && !nodes.ContainsKey(to) ? 4 : 0);
			Res(function, 1);
			worker.At(50, () =>
			{
				if (status == 0)
				{
					if (function == 0x46 && !d.Routes.Contains(to))
						d.Routes.Add(to);
					if (function == 0x47)
						d.Routes.Clear();
					if (function == 0x51)
						d.SucRoute = true;
					if (function != 0x57)
						Program.Log("node " + id + " routes=" + string.Join(",", d.Routes) + (d.SucRoute ? " sucroute" : ""));
				}
				Cb(function, f, status);
			});
		}

		// ---- SUC ----

		void SetSucNodeId(byte[] p)
		{
			Dev d = p[0] == own ? self : Node(p[0]);
			bool ok = d != null && d.Kind == Kind.Controller && d.Reachable;
			if (ok && p[1] != 0)
			{
				sucId = p[0];
				sucCaps = p[3];
			}
			else if (ok && sucId == p[0])
				sucId = 0;
			Program.Log("suc=" + sucId + " caps=" + Caps().ToString("X2"));
			Res(0x54, 1);
			worker.At(50, () => Cb(0x54, p[4], (byte)(ok ? 0x05 : 0x06)));
		}

		void RequestNetworkUpdate(byte[] p)
		{
			bool other = sucId != 0 && sucId != own;
			Res(0x53, (byte)(other ? 1 : 0));
			if (other)
				worker.At(300, () => Cb(0x53, p[0], 0x00));
		}

		// ---- failed nodes ----

		void RemoveFailedNode(byte[] p)
		{
			Dev d = Node(p[0]);
			byte start = (byte)(secondary ? 0x02 : d == null || !d.Failed ? 0x08 : 0);
			Res(0x61, start);
			if (start == 0)
				worker.At(500, () =>
				{
					bool dead = d.Dead;
					if (dead)
					{
						Orphan(d);
						Program.Log("removed failed node " + d.Id);
					}
					d.Failed = false;
					Cb(0x61, p[1], (byte)(dead ? 1 : 0));
				});
		}

		void ReplaceFailedNode(byte[] p)
		{
			Dev d = Node(p[0]);
			byte start = (byte)(secondary ? 0x02 : d == null || !d.Failed ? 0x08 : 0);
			Res(0x63, start);
			if (start != 0)
				return;
			worker.At(100, () =>
			{
				if (!d.Dead)
				{
					d.Failed = false;
					Cb(0x63, p[1], 0x00);
					return;
				}
				op = Op.Replace;
				opF = p[1];
				opFailed = p[0];
				Program.Log("replace: waiting for the new device's button (press <id>)");
				Cb(0x63, p[1], 0x03);
			});
		}

		// ---- add, remove, new primary, controller change, learn ----

		void Operation(byte function, byte[] p)
		{
			byte f = p[1];
			if ((p[0] & 0x3F) == 0x05)
			{
				byte done = opDone ? opNode : (byte)0;
				if (f != 0)
					worker.At(50, () => Cb(function, f, 0x06, done, 0));
				op = Op.Idle;
				return;
			}
			bool sis = (Caps() & 0x04) != 0;
			bool allowed = function == 0x4C ? secondary && sucId == own : function == 0x4D ? !secondary : !secondary || sis;
			worker.At(20, () =>
			{
				if (!allowed)
				{
					Cb(function, f, 0x07, 0, 0);
					return;
				}
				op = function == 0x4A ? Op.Add : function == 0x4B ? Op.Remove : function == 0x4C ? Op.Primary : Op.Shift;
				opFn = function;
				opF = f;
				opDone = false;
				opNode = 0;
				Program.Log("mode " + op.ToString().ToLowerInvariant() + ": waiting for a button (press <id>)");
				Cb(function, f, 0x01, 0, 0);
			});
		}

		void LearnMode(byte[] p)
		{
			if (p[0] != 0)
			{
				op = Op.Learn;
				opF = p[1];
				Program.Log("mode learn: waiting for another controller (press <id>)");
			}
			else if (op == Op.Learn)
				op = Op.Idle;
		}

		/// <summary>A device's button while an operation waits for one.</summary>
		void Press(byte id, bool mains)
		{
			Dev d;
			switch (op)
			{
				case Op.Add:
				case Op.Primary:
				case Op.Shift:
					if (opDone || (op == Op.Add && nodes.ContainsKey(id)))
					{
						Program.Log(opDone ? "already added node " + opNode : "node " + id + " is already in the network");
						return;
					}
					d = op == Op.Add ? FromPool(id, mains) : new Dev(Kind.Controller);
					Cb(opFn, opF, 0x02, 0, 0);
					byte newId = 2;
					while (nodes.ContainsKey(newId))
						newId++;
					Put(d, newId);
					Cb(opFn, new[] { opF }.Concat(NodeInfo(d.Kind == Kind.Controller ? (byte)0x04 : (byte)0x03, newId, d)).ToArray());
					if (op == Op.Shift)
						secondary = true;
					opNode = newId;
					opDone = true;
					Program.Log("added node " + newId + " " + Name(d) + (op == Op.Shift ? " (the new primary)" : ""));
					if (!d.Listening)
						KeepAwake(d);
					Cb(opFn, opF, 0x05, newId, 0);
					break;
				case Op.Remove:
					d = Node(id);
					Dev outside = pool.LastOrDefault(x => x.Id == id);
					if (opDone || (d == null && outside == null))
					{
						Program.Log(opDone ? "already removed" : "no device " + id);
						return;
					}
					Cb(0x4B, opF, 0x02, 0, 0);
					byte gone = d != null ? id : (byte)0;
					Dev shown = d ?? outside;
					Cb(0x4B, new[] { opF }.Concat(NodeInfo(shown.Kind == Kind.Controller ? (byte)0x04 : (byte)0x03, gone, shown)).ToArray());
					if (d != null)
						Orphan(d);
					opNode = gone;
					opDone = true;
					Program.Log(d != null ? "removed node " + id : "device " + id + " was not in this network");
					Cb(0x4B, opF, 0x06, gone, 0);
					break;
				case Op.Replace:
					d = FromPool(id, mains);
					nodes.Remove(opFailed);
					Put(d, opFailed);
					op = Op.Idle;
					Program.Log("node " + opFailed + " replaced by a " + Name(d));
					Cb(0x63, opF, 0x04);
					break;
				case Op.Learn:
					Cb(0x50, opF, 0x01, 0, 0);
					Program.Log("another controller includes this one");
					byte f = opF;
					replicated = () => Joined(f);
					Cb(0x04, 0x00, 1, 5, 0x21, 0x31, 0x01, 0x01, 0x02);
					worker.At(2000, () => { if (replicated != null) replicated(); replicated = null; });
					break;
			}
		}

		Dev FromPool(byte id, bool mains)
		{
			Dev d = pool.LastOrDefault(x => x.Id == id) ?? new Dev(mains ? Kind.Sensor : Kind.Switch) { Mains = mains };
			pool.Remove(d);
			return d;
		}

		/// <summary>
		/// Learn mode done: this controller is node 3 of the other controller's network, whose SUC is
		/// its primary (node 1), or this controller if SUC assignment was enabled here.
		/// </summary>
		void Joined(byte f)
		{
			foreach (Dev d in nodes.Values.Where(d => d != self).ToList())
				Orphan(d);
			nodes.Clear();
			home = ++otherHome;
			Put(new Dev(Kind.Controller), 1);
			Put(new Dev(Kind.Switch), 2);
			own = 3;
			Put(self, 3);
			sucId = sucEnabled ? own : (byte)1;
			secondary = joined = true;
			op = Op.Idle;
			Program.Log("network joined: home " + home.ToString("X8") + ", this controller is node 3");
			Cb(0x50, f, 0x06, own, 0);
		}

		// ---- devices ----

		static string Name(Dev d)
		{
			return d.Kind.ToString().ToLowerInvariant();
		}

		void Report(Dev d, params byte[] cmd)
		{
			Cb(0x04, new byte[] { 0x00, d.Id, (byte)cmd.Length }.Concat(cmd).ToArray());
		}

		void KeepAwake(Dev d)
		{
			d.Awake = true;
			int gen = ++d.AwakeGen;
			worker.At(AwakeMs, () => { if (d.AwakeGen == gen && d.Awake) Sleep(d); });
		}

		void Sleep(Dev d)
		{
			d.Awake = d.SleepAsked = false;
			d.Pending.Clear();
			Program.Log("node " + d.Id + " asleep");
		}

		static byte[] Be(long value, int size)
		{
			byte[] r = new byte[size];
			for (int i = 0; i < size; i++)
				r[i] = (byte)(value >> (8 * (size - 1 - i)));
			return r;
		}

		static long Value(byte[] c, int at, int size)
		{
			long v = 0;
			for (int i = 0; i < size && at + i < c.Length; i++)
				v = v << 8 | c[at + i];
			return v;
		}

		/// <summary>A command from the controller arrives at a device, which acts and answers.</summary>
		void Receive(Dev d, byte[] c)
		{
			Program.Log("node " + d.Id + " got " + Link.Hex(c));
			if (d.Awake)
				KeepAwake(d);
			if (c.Length < 2)
				return;
			byte cls = c[0], cmd = c[1];
			bool sw = d.Kind == Kind.Switch, th = d.Kind == Kind.Thermostat;
			if (cls == 0x8F && cmd == 0x01)
			{
				for (int at = 3, i = 0; i < c[2] && at < c.Length; at += 1 + c[at], i++)
					Receive(d, c.Skip(at + 1).Take(c[at]).ToArray());
			}
			else if (sw && (cls == 0x20 || cls == 0x25) && cmd == 0x01 && c.Length > 2)
				SetLevel(d, c[2]);
			else if (sw && cls == 0x27 && (cmd == 0x04 || cmd == 0x05))
				SetLevel(d, (byte)(cmd == 0x04 ? 0xFF : 0));
			else if (sw && (cls == 0x20 || cls == 0x25) && cmd == 0x02)
				Report(d, cls, 0x03, d.Level);
			else if (d.Kind == Kind.Sensor && cls == 0x20 && cmd == 0x02)
				Report(d, 0x20, 0x03, (byte)Math.Round(d.Temp));
			else if (cls == 0x31 && cmd == 0x04 && (sw || d.Kind == Kind.Sensor))
				Report(d, sw ? new byte[] { 0x31, 0x05, 0x04, 0x44 }.Concat(Be((long)Math.Round(d.Power * 100), 4)).ToArray()
					: new byte[] { 0x31, 0x05, 0x01, 0x22 }.Concat(Be((long)Math.Round(d.Temp * 10), 2)).ToArray());
			else if (sw && cls == 0x31 && cmd == 0x10 && c.Length >= 8)
			{
				d.Energy();
				d.Load = Value(c, 4, 2);
				d.CalibTime = (ushort)Value(c, 6, 2);
				Program.Log("node " + d.Id + " calibrated: load=" + d.Load + "W time=" + d.CalibTime + "s");
			}
			else if (sw && cls == 0x32 && cmd == 0x01)
				Report(d, new byte[] { 0x32, 0x02, 0x01, 0xA4 }.Concat(Be((long)Math.Round(d.Energy() * 100), 4)).ToArray());
			else if (sw && cls == 0x32 && cmd == 0x10)
			{
				d.Energy();
				d.Wh = 0;
				Program.Log("node " + d.Id + " meter reset: energy=0");
			}
			else if (sw && cls == 0x9F && cmd == 0x01)
				Report(d, new byte[] { 0x9F, 0x02 }.Concat(Encoding.ASCII.GetBytes(Serial(d, Encoding.ASCII.GetString(c, 2, c.Length - 2).Trim()))).ToArray());
			else if (cls == 0x70 && cmd == 0x04 && c.Length > 4 && d.Kind != Kind.Controller)
			{
				d.Config[c[2]] = c.Skip(4).Take(c[3] & 7).ToArray();
				Program.Log("node " + d.Id + " config " + c[2] + "=" + Value(d.Config[c[2]], 0, 4));
			}
			else if (cls == 0x70 && cmd == 0x05 && c.Length > 2 && d.Config.ContainsKey(c[2]))
				Report(d, new byte[] { 0x70, 0x06, c[2], (byte)d.Config[c[2]].Length }.Concat(d.Config[c[2]]).ToArray());
			else if (cls == 0x72 && cmd == 0x04 && d.Kind != Kind.Controller)
				Report(d, 0x72, 0x05, (byte)(d.Mid >> 8), (byte)d.Mid, (byte)(d.Type >> 8), (byte)d.Type, (byte)(d.Product >> 8), (byte)d.Product);
			else if (cls == 0x86 && cmd == 0x11)
				Report(d, 0x86, 0x12, (byte)(d.Kind == Kind.Controller ? 0x01 : sw ? 0x06 : 0x03), 2, 78, d.FwMajor, d.FwMinor);
			else if (cls == 0x7A && d.Kind != Kind.Controller)
				Firmware(d, c);
			else if (cls == 0x80 && cmd == 0x02 && !d.Listening)
				Report(d, 0x80, 0x03, d.Battery);
			else if (cls == 0x84 && !d.Listening)
				WakeUp(d, c);
			else if (cls == 0x85 && d.Kind == Kind.Sensor)
				Association(d, c);
			else if (th && (cls == 0x46 || cls == 0x81))
				Thermostat(d, c);
			else if (cls != 0x00)
				Program.Log("node " + d.Id + " ignores it");
		}

		void SetLevel(Dev d, byte level)
		{
			d.Energy();
			d.Level = level == 0 ? (byte)0 : (byte)0xFF;
			Program.Log("node " + d.Id + " level=" + d.Level + " power=" + d.Power.ToString("0.00", CultureInfo.InvariantCulture) + "W");
		}

		/// <summary>The switch's text interface (serial command class): VAS? and VAH? report the meter.</summary>
		static string Serial(Dev d, string line)
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			if (line == "VAS?")
				return string.Format(ci, "AU3=230.0 AI1={0:0.000} Watt={1:0.00}", d.Power / 230, d.Power);
			if (line == "VAH?")
				return string.Format(ci, "Wh={0:0.00}", d.Energy());
			return "ERR";
		}

		void WakeUp(Dev d, byte[] c)
		{
			if (c[1] == 0x04 && c.Length >= 6)
			{
				d.Interval = (int)Value(c, 2, 3);
				d.Target = c[5];
				Program.Log("node " + d.Id + " interval=" + d.Interval + " target=" + d.Target);
			}
			else if (c[1] == 0x05)
				Report(d, new byte[] { 0x84, 0x06 }.Concat(Be(d.Interval, 3)).Concat(new[] { d.Target }).ToArray());
			else if (c[1] == 0x08)
			{
				d.SleepAsked = true;
				if (d.Pending.Count == 0)
					Sleep(d);
			}
		}

		void Association(Dev d, byte[] c)
		{
			int g = c.Length > 2 ? c[2] - 1 : -1;
			if (c[1] == 0x05)
				Report(d, 0x85, 0x06, (byte)d.Groups.Length);
			else if (g < 0 || g >= d.Groups.Length)
				return;
			else if (c[1] == 0x02)
				Report(d, new byte[] { 0x85, 0x03, c[2], 5, 0 }.Concat(d.Groups[g]).ToArray());
			else if (c[1] == 0x01 || c[1] == 0x04)
			{
				foreach (byte id in c.Skip(3))
				{
					if (c[1] == 0x01 && id != 0 && !d.Groups[g].Contains(id) && d.Groups[g].Count < 5)
						d.Groups[g].Add(id);
					if (c[1] == 0x04)
						d.Groups[g].Remove(id);
				}
				if (c[1] == 0x04 && c.Length == 3)
					d.Groups[g].Clear();
				Program.Log("node " + d.Id + " group " + c[2] + "=" + string.Join(",", d.Groups[g]));
			}
		}

		void Thermostat(Dev d, byte[] c)
		{
			if (c[0] == 0x81 && c[1] == 0x06 && c.Length >= 4)
			{
				d.Clock = c[2];
				d.Minute = c[3];
				Program.Log("node " + d.Id + " clock=" + Clock(d));
			}
			else if (c[0] == 0x81)
				return;
			else if (c[1] == 0x05 && c.Length >= 3 && c[2] != d.Counter)
			{
				d.NewCounter = c[2];
				for (byte day = 1; day <= 7; day++)
				{
					d.Pending.Add(day);
					Report(d, 0x46, 0x02, day);
				}
			}
			else if (c[1] == 0x03 && c.Length >= 30 && c[2] >= 1 && c[2] <= 7)
			{
				d.Schedule[c[2]] = c.Skip(3).Take(27).ToArray();
				d.Pending.Remove(c[2]);
				Program.Log("node " + d.Id + " schedule day" + c[2] + "=" + Day(d.Schedule[c[2]]));
				if (d.Pending.Count == 0)
				{
					d.Counter = d.NewCounter;
					Program.Log("node " + d.Id + " schedule counter=" + d.Counter);
					if (d.SleepAsked)
						Sleep(d);
				}
			}
			else if ((c[1] == 0x06 || c[1] == 0x08) && c.Length >= 4)
			{
				d.OvType = c[2];
				d.OvState = c[3];
				Program.Log("node " + d.Id + " override=" + d.OvType.ToString("X2") + "/" + d.OvState.ToString("X2"));
			}
			else if (c[1] == 0x07)
				Report(d, 0x46, 0x08, d.OvType, d.OvState);
		}

		static string Clock(Dev d)
		{
			return (d.Clock >> 5) + "/" + (d.Clock & 0x1F).ToString("00") + ":" + d.Minute.ToString("00");
		}

		static string Day(byte[] s)
		{
			if (s == null)
				return "-";
			List<string> points = new List<string>();
			for (int i = 0; i < 27; i += 3)
				if (s[i + 2] != 0x7F)
					points.Add(s[i].ToString("00") + ":" + s[i + 1].ToString("00") + "/" + s[i + 2].ToString("X2"));
			return string.Join(",", points);
		}

		/// <summary>
		/// Firmware update meta data: MD report, update request (valid if the manufacturer matches),
		/// then it asks for the image 2 reports at a time and reports the result once the last came.
		/// </summary>
		void Firmware(Dev d, byte[] c)
		{
			if (c[1] == 0x01)
				Report(d, 0x7A, 0x02, (byte)(d.Mid >> 8), (byte)d.Mid, d.FwMajor, d.FwMinor, (byte)(d.FwSum >> 8), (byte)d.FwSum);
			else if (c[1] == 0x03 && c.Length >= 6)
			{
				bool valid = Value(c, 2, 2) == d.Mid;
				Report(d, 0x7A, 0x04, (byte)(valid ? 0xFF : 0x00));
				if (!valid)
					return;
				d.NewMajor = (byte)(c[4] & 0x7F);
				d.NewMinor = c[5];
				d.Fw = new List<byte>();
				d.FwNext = 1;
				FirmwareGet(d);
			}
			else if (c[1] == 0x06 && c.Length >= 4 && d.Fw != null)
			{
				int number = (c[2] & 0x7F) << 8 | c[3];
				bool lastOne = (c[2] & 0x80) != 0;
				if (number == d.FwNext)
				{
					d.Fw.AddRange(c.Skip(4));
					d.FwNext++;
				}
				if (lastOne && number + 1 == d.FwNext)
				{
					d.FwMajor = d.NewMajor;
					d.FwMinor = d.NewMinor;
					d.FwBytes = d.Fw.Count;
					d.FwSum = d.Fw.Sum(b => (int)b) & 0xFFFF;
					d.Fw = null;
					Program.Log("node " + d.Id + " firmware " + d.FwMajor + "." + d.FwMinor + " stored: " + d.FwBytes + " bytes, sum " + d.FwSum);
					Report(d, 0x7A, 0x07, 0xFF);
				}
				else if (number >= d.FwBatchEnd)
					FirmwareGet(d);
			}
		}

		void FirmwareGet(Dev d)
		{
			d.FwBatchEnd = d.FwNext + 1;
			Report(d, 0x7A, 0x05, 2, (byte)(d.FwNext >> 8), (byte)d.FwNext);
		}

		// ---- standard input ----

		/// <summary>
		/// One line from standard input: press|wake|fail|alive|report &lt;id&gt;, state.
		/// </summary>
		public void Console(string line)
		{
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			byte id = 0;
			if (w.Length == 0)
				return;
			if (w[0] == "state")
			{
				State();
				return;
			}
			if (w.Length < 2 || !byte.TryParse(w[1], out id) || !"press wake fail alive report".Split(' ').Contains(w[0]))
			{
				Program.Log("commands: press <id> [mains], wake <id>, fail <id>, alive <id>, report <id>, state, quit");
				return;
			}
			if (w[0] == "press" && op != Op.Idle)
			{
				Press(id, w.Length > 2 && w[2] == "mains");
				return;
			}
			Dev d = Node(id);
			if (d == null)
			{
				Program.Log("no node " + id + " in the network");
				return;
			}
			if (w[0] == "fail" || w[0] == "alive")
			{
				d.Dead = w[0] == "fail";
				d.Failed |= d.Dead;
				Program.Log("node " + id + (d.Dead ? " dead (failed)" : " alive"));
				return;
			}
			if (d.Dead)
			{
				Program.Log("node " + id + " is dead");
				return;
			}
			if (w[0] == "press" && d.Kind == Kind.Switch)
			{
				SetLevel(d, (byte)(d.Level == 0 ? 0xFF : 0));
				Report(d, 0x20, 0x03, d.Level);
			}
			else if (w[0] == "press")
			{
				if (!d.Listening)
					KeepAwake(d);
				Cb(0x49, NodeInfo(0x84, d.Id, d));
			}
			else if (w[0] == "wake" && !d.Listening)
			{
				KeepAwake(d);
				Program.Log("node " + id + " awake");
				if (d.Kind == Kind.Thermostat)
					Report(d, 0x8F, 0x01, 4, 2, 0x81, 0x05, 2, 0x46, 0x04, 2, 0x46, 0x07, 3, 0x80, 0x03, d.Battery);
				Report(d, 0x84, 0x07);
			}
			else if (w[0] == "report" && d.Kind == Kind.Switch)
			{
				Report(d, 0x20, 0x03, d.Level);
				Receive(d, new byte[] { 0x31, 0x04 });
				Receive(d, new byte[] { 0x32, 0x01 });
			}
			else if (w[0] == "report" && d.Kind != Kind.Controller)
			{
				if (d.Kind == Kind.Sensor)
					Receive(d, new byte[] { 0x31, 0x04 });
				else
					Report(d, 0x46, 0x08, d.OvType, d.OvState);
				Report(d, 0x80, 0x03, d.Battery);
			}
			else
				Program.Log("node " + id + " has nothing to do for " + w[0]);
		}

		void State()
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			Program.Log(string.Format("STATE home={0:X8} node={1} caps={2:X2} suc={3} mode={4} nodes={5} pool={6}", home, own, Caps(),
				sucId, op.ToString().ToLowerInvariant(), string.Join(",", nodes.Keys), string.Join(",", pool.Select(x => x.Id))));
			foreach (Dev d in nodes.Values)
			{
				StringBuilder s = new StringBuilder(string.Format("NODE {0} {1} info={2}", d.Id, Name(d), Link.Hex(d.Info).Replace(" ", "")));
				if (d != self)
					s.AppendFormat(" failed={0} dead={1} awake={2} routes={3} sucroute={4} fw={5}.{6} fwbytes={7} fwsum={8}", d.Failed ? 1 : 0,
						d.Dead ? 1 : 0, d.Awake ? 1 : 0, string.Join(",", d.Routes), d.SucRoute ? 1 : 0, d.FwMajor, d.FwMinor, d.FwBytes, d.FwSum);
				if (d.Kind == Kind.Switch)
					s.AppendFormat(ci, " level={0} power={1:0.00} energy={2:0.00} load={3:0.00} calib={4}", d.Level, d.Power, d.Energy(), d.Load, d.CalibTime);
				if (!d.Listening)
					s.AppendFormat(ci, " battery={0} interval={1} target={2}", d.Battery, d.Interval, d.Target);
				if (d.Kind == Kind.Sensor)
					s.AppendFormat(ci, " temp={0:0.0} group1={1} group2={2} config={3}", d.Temp, string.Join(",", d.Groups[0]), string.Join(",", d.Groups[1]),
						string.Join(",", d.Config.Select(x => x.Key + ":" + Value(x.Value, 0, 4))));
				if (d.Kind == Kind.Thermostat)
				{
					s.AppendFormat(" counter={0} clock={1} override={2:X2}/{3:X2}", d.Counter, Clock(d), d.OvType, d.OvState);
					for (int day = 1; day <= 7; day++)
						s.Append(" day" + day + "=" + Day(d.Schedule[day]));
				}
				Program.Log(s.ToString());
			}
			Program.Log("END");
		}
	}
}
