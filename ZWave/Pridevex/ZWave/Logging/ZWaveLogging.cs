using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Pridevex.ZWave.Logging
{
	/// <summary>
	/// A named logger of the library's layers. It writes its lines to the trace listeners when
	/// its own tracing is enabled or when debug logging is switched on for the whole library.
	/// </summary>
	public class ZWaveLogging
	{
		private static Dictionary<string, ZWaveLogging> instances = new Dictionary<string, ZWaveLogging>();
		private static bool debug;

		private string name;
		private bool enable;

		private ZWaveLogging(string name, bool enable)
		{
			this.name = name;
			this.enable = enable;
		}

		/// <summary>
		/// Returns the logger of the given name, made on the first call.
		/// </summary>
		public static ZWaveLogging GetInstance(string name, bool enable)
		{
			lock (instances)
			{
				ZWaveLogging instance;
				if (!instances.TryGetValue(name, out instance))
				{
					instance = new ZWaveLogging(name, enable);
					instances.Add(name, instance);
				}
				return instance;
			}
		}

		/// <summary>
		/// Switches debug logging on or off for every logger.
		/// </summary>
		public static void EnableDebug(bool enable)
		{
			debug = enable;
		}

		/// <summary>
		/// This logger's own tracing.
		/// </summary>
		public bool Enable
		{
			get { return enable; }
			set { enable = value; }
		}

		/// <summary>
		/// Writes a line when tracing or debug logging is on; a null text is left out.
		/// </summary>
		public void Write(string text)
		{
			if ((enable || debug) && text != null)
			{
				Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + name + ": " + text);
			}
		}
	}
}
