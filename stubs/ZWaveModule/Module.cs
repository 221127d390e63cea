// Stand-in for the controller module on the serial port and the radio nodes behind it (a device).
// It makes two pseudo-terminal pairs with socat: on the first it serves the host protocol and
// registers the other end as a serial port (HKLM\HARDWARE\DEVICEMAP\SERIALCOMM, where the program
// looks); the second is the service port, one end registered for the program, the other for a
// terminal. Standard input acts at the devices (see Network.Console). Ends on EOF, "quit",
// SIGTERM or SIGINT, removing its registry values and stopping socat.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Mono.Unix;
using Mono.Unix.Native;

namespace ZWaveModule
{
	static class Program
	{
		static Ports ports;

		static void Main(string[] args)
		{
			string name = args.Length > 1 && args[0] == "--name" ? args[1] : Process.GetCurrentProcess().Id.ToString();
			ports = new Ports(name);
			Worker worker = new Worker();
			Link link = new Link(ports.ModuleEnd, worker);
			Network net = new Network(link, worker);
			link.Request = net.Handle;
			Start(worker.Run);
			Start(link.ReadLoop);
			UnixSignal[] signals = { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) };
			Start(() => { UnixSignal.WaitAny(signals); Quit(); });
			Log("service port: program side " + ports.ServiceEnd + ", terminal side " + ports.TerminalEnd
				+ " (socat - " + ports.TerminalEnd + ")");
			Log("READY port=" + ports.HostEnd + " service=" + ports.TerminalEnd);
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				string l = line;
				worker.At(0, () => net.Console(l));
			}
			worker.At(0, Quit);
			Thread.Sleep(Timeout.Infinite);
		}

		static void Start(ThreadStart run)
		{
			new Thread(run) { IsBackground = true }.Start();
		}

		static int quitting;

		public static bool Quitting { get { return quitting != 0; } }

		public static void Quit()
		{
			if (Interlocked.Exchange(ref quitting, 1) == 1)
				return;
			ports.Close();
			Log("BYE");
			Environment.Exit(0);
		}

		/// <summary>Prints a line; a closed standard output (the reader gone) is ignored.</summary>
		public static void Log(string text)
		{
			lock (typeof(Program))
			{
				try
				{
					Console.WriteLine(text);
				}
				catch (IOException)
				{
				}
			}
		}
	}

	/// <summary>
	/// The two pty pairs (socat, ended when this process ends since it waits on our pipe) and their
	/// registry values.
	/// </summary>
	class Ports
	{
		const string Map = @"HARDWARE\DEVICEMAP\SERIALCOMM";
		public readonly string ModuleEnd, HostEnd, ServiceEnd, TerminalEnd;
		readonly string hostValue, serviceValue;
		readonly Process socat;
		bool closed;

		public Ports(string name)
		{
			ModuleEnd = "/tmp/zwave-module-" + name;
			HostEnd = "/tmp/zwave-host-" + name;
			ServiceEnd = "/tmp/zwave-service-" + name;
			TerminalEnd = "/tmp/zwave-terminal-" + name;
			hostValue = "zwave-host-" + name;
			serviceValue = "zwave-service-" + name;
			string[] links = { ModuleEnd, HostEnd, ServiceEnd, TerminalEnd };
			foreach (string l in links)
				File.Delete(l);
			string pair = "socat pty,raw,echo=0,link={0} pty,raw,echo=0,link={1} & ";
			ProcessStartInfo si = new ProcessStartInfo("/bin/sh", "-c \"" + string.Format(pair, ModuleEnd, HostEnd)
				+ "a=$!; " + string.Format(pair, ServiceEnd, TerminalEnd) + "b=$!; read x; kill $a $b 2>/dev/null; wait\"");
			si.UseShellExecute = false;
			si.RedirectStandardInput = true;
			socat = Process.Start(si);
			for (int i = 0; i < 100 && !Array.TrueForAll(links, File.Exists); i++)
				Thread.Sleep(50);
			if (!Array.TrueForAll(links, File.Exists))
			{
				Close();
				throw new IOException("socat made no pseudo-terminals (is socat installed?)");
			}
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(Map))
			{
				k.SetValue(hostValue, HostEnd);
				k.SetValue(serviceValue, ServiceEnd);
				k.Flush();
			}
		}

		public void Close()
		{
			lock (this)
			{
				if (closed)
					return;
				closed = true;
				try
				{
					using (RegistryKey k = Registry.LocalMachine.OpenSubKey(Map, true))
					{
						if (k != null)
						{
							k.DeleteValue(hostValue, false);
							k.DeleteValue(serviceValue, false);
							k.Flush();
						}
					}
				}
				catch (Exception e)
				{
					Program.Log("registry: " + e.Message);
				}
				socat.StandardInput.Close();
				socat.WaitForExit(2000);
			}
		}
	}

	/// <summary>
	/// Runs every action of the network on one thread, each at its time (in order for equal times),
	/// so the state needs no locks and answers keep their order.
	/// </summary>
	class Worker
	{
		readonly List<KeyValuePair<DateTime, Action>> items = new List<KeyValuePair<DateTime, Action>>();

		public void At(int ms, Action action)
		{
			lock (items)
			{
				DateTime t = DateTime.UtcNow.AddMilliseconds(ms);
				int i = items.Count;
				while (i > 0 && items[i - 1].Key > t)
					i--;
				items.Insert(i, new KeyValuePair<DateTime, Action>(t, action));
				Monitor.Pulse(items);
			}
		}

		public void Run()
		{
			while (true)
			{
				Action a;
				lock (items)
				{
					while (items.Count == 0 || items[0].Key > DateTime.UtcNow)
					{
						if (items.Count == 0)
							Monitor.Wait(items);
						else
							Monitor.Wait(items, Math.Max(1, (int)(items[0].Key - DateTime.UtcNow).TotalMilliseconds));
					}
					a = items[0].Value;
					items.RemoveAt(0);
				}
				try
				{
					a();
				}
				catch (Exception e)
				{
					Program.Log("error: " + e);
				}
			}
		}
	}

	/// <summary>
	/// The host protocol's link: frames SOF, length, type, function, payload, checksum; ACK at once
	/// (NAK on a bad checksum); a byte-identical repeat within 250 ms, with no frame sent since, is
	/// acknowledged and dropped; own frames are retransmitted up to 3 times when no ACK comes in
	/// 1500 ms. Nothing is sent before the host's first request.
	/// </summary>
	class Link
	{
		const byte SOF = 0x01, ACK = 0x06, NAK = 0x15, CAN = 0x18;
		readonly FileStream rd, wr;
		readonly Worker worker;
		readonly AutoResetEvent acked = new AutoResetEvent(false);
		volatile bool ackOk, hostSeen;
		volatile byte[] last;
		DateTime lastTime, frameStart;
		readonly List<byte> frame = new List<byte>();
		public Action<byte, byte[]> Request;

		public Link(string path, Worker worker)
		{
			this.worker = worker;
			rd = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
			wr = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
		}

		public void ReadLoop()
		{
			byte[] buf = new byte[256];
			try
			{
				while (true)
				{
					int n = rd.Read(buf, 0, buf.Length);
					for (int i = 0; i < n; i++)
						Take(buf[i]);
					if (n <= 0)
						Thread.Sleep(20);
				}
			}
			catch (Exception e)
			{
				if (!Program.Quitting)
					Program.Log("port closed: " + e.Message);
				Program.Quit();
			}
		}

		void Take(byte b)
		{
			if (frame.Count > 0 && (DateTime.UtcNow - frameStart).TotalMilliseconds > 1500)
				frame.Clear();
			if (frame.Count == 0)
			{
				if (b == SOF)
				{
					frame.Add(b);
					frameStart = DateTime.UtcNow;
				}
				else if (b == ACK || b == NAK || b == CAN)
				{
					ackOk = b == ACK;
					acked.Set();
				}
				return;
			}
			frame.Add(b);
			if (frame.Count == 2 && (b < 3 || b > 88))
				frame.Clear();
			if (frame.Count < 2 || frame.Count < frame[1] + 2)
				return;
			byte[] f = frame.ToArray();
			frame.Clear();
			byte sum = 0xFF;
			for (int i = 1; i < f.Length - 1; i++)
				sum ^= f[i];
			if (sum != f[f.Length - 1])
			{
				Write(NAK);
				Program.Log("host frame with a bad checksum: NAK");
				return;
			}
			Write(ACK);
			DateTime now = DateTime.UtcNow;
			bool repeat = last != null && (now - lastTime).TotalMilliseconds < 250 && Hex(last) == Hex(f);
			last = f;
			lastTime = now;
			if (repeat)
			{
				Program.Log("host repeated its frame: dropped");
				return;
			}
			if (f[2] != 0x00)
				return;
			hostSeen = true;
			byte[] payload = new byte[f.Length - 5];
			Array.Copy(f, 4, payload, 0, payload.Length);
			Program.Log("host " + Hex(new[] { f[3] }) + " " + Hex(payload));
			worker.At(0, () => Request(f[3], payload));
		}

		void Write(params byte[] bytes)
		{
			lock (wr)
			{
				wr.Write(bytes, 0, bytes.Length);
				wr.Flush();
			}
		}

		/// <summary>Sends one frame (type 0 request/callback, 1 response) and waits for the host's ACK.</summary>
		public bool Send(byte type, byte function, byte[] payload)
		{
			if (!hostSeen)
			{
				Program.Log("(no host request yet: nothing sent)");
				return false;
			}
			byte[] f = new byte[payload.Length + 5];
			f[0] = SOF;
			f[1] = (byte)(payload.Length + 3);
			f[2] = type;
			f[3] = function;
			payload.CopyTo(f, 4);
			byte sum = 0xFF;
			for (int i = 1; i < f.Length - 1; i++)
				sum ^= f[i];
			f[f.Length - 1] = sum;
			last = null;
			for (int t = 0; t < 4; t++)
			{
				acked.Reset();
				Write(f);
				if (acked.WaitOne(1500) && ackOk)
					return true;
			}
			Program.Log("host did not acknowledge " + Hex(f));
			return false;
		}

		public static string Hex(byte[] bytes)
		{
			return BitConverter.ToString(bytes).Replace('-', ' ');
		}
	}
}
