using System;
using System.IO.Ports;
using System.Threading;
using Pridevex.ZWave.Communication;

namespace ZWaveRS232
{
	/// <summary>
	/// The transport layer over a serial port. The connection string reads
	/// "port=\\.\NAME;baudrate=N" (8 data bits, no parity, one stop bit).
	/// </summary>
	public class SerialTransportLayer : ITransportLayer
	{
		private const int ReadTimeout = 100;
		private SerialPort port;
		private volatile bool aborted;

		public void Open(string connectionString)
		{
			string portName = null;
			int baudRate = 115200;
			foreach (string part in connectionString.Split(';'))
			{
				int eq = part.IndexOf('=');
				if (eq < 0)
					continue;
				string key = part.Substring(0, eq).Trim().ToLowerInvariant();
				string value = part.Substring(eq + 1).Trim();
				if (key == "port")
					portName = value.StartsWith(@"\\.\") ? value.Substring(4) : value;
				else if (key == "baudrate")
					baudRate = int.Parse(value);
			}
			if (string.IsNullOrEmpty(portName))
				throw new ITransportLayerException("No port in: " + connectionString);
			try
			{
				port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
				port.Handshake = Handshake.None;
				// Reads return within 100 ms, so a reading loop can notice Close or an abort.
				port.ReadTimeout = ReadTimeout;
				port.Open();
				// Only Open clears the abort flag; after AbortTransaction every Read returns 0
				// until the port is opened again.
				aborted = false;
			}
			catch (Exception e)
			{
				port = null;
				throw new ITransportLayerException(portName + ": " + e.Message, e);
			}
		}

		public void Close()
		{
			// The flag is set first so that a concurrent Read stops at once.
			aborted = true;
			SerialPort p = port;
			port = null;
			if (p != null)
			{
				try { p.Close(); }
				catch (Exception) { }
			}
		}

		public void AbortTransaction()
		{
			aborted = true;
		}

		public int Write(byte[] data)
		{
			SerialPort p = port;
			if (p == null)
				throw new ITransportLayerException("The port is closed");
			try
			{
				lock (p)
				{
					p.Write(data, 0, data.Length);
				}
				return data.Length;
			}
			catch (Exception e)
			{
				throw new ITransportLayerException(e.Message, e);
			}
		}

		/// <summary>
		/// Waits for bytes up to the read time-out; returns 0 when none came or the read was aborted.
		/// </summary>
		public int Read(byte[] buffer)
		{
			SerialPort p = port;
			if (p == null || aborted)
			{
				// The pause keeps a polling caller from spinning while no port is usable.
				Thread.Sleep(ReadTimeout);
				return 0;
			}
			try
			{
				return p.Read(buffer, 0, buffer.Length);
			}
			catch (TimeoutException)
			{
				return 0;
			}
			catch (Exception)
			{
				Thread.Sleep(ReadTimeout);
				return 0;
			}
		}
	}
}
