using System.Collections.Generic;
using System.Threading;
using Pridevex.ZWave.Communication;

namespace ZWavePCController.Tests
{
	/// <summary>
	/// A transport whose reads come from bytes the test feeds and whose writes are recorded.
	/// </summary>
	public class InTestTransport : ITransportLayer
	{
		private readonly Queue<byte> input = new Queue<byte>();
		private readonly List<byte[]> written = new List<byte[]>();
		private bool aborted;

		public void Open(string connectionString)
		{
			aborted = false;
		}

		public void Close()
		{
		}

		public void AbortTransaction()
		{
			lock (input)
			{
				aborted = true;
				Monitor.PulseAll(input);
			}
		}

		public int Write(byte[] data)
		{
			lock (written)
			{
				written.Add((byte[])data.Clone());
				Monitor.PulseAll(written);
			}
			return data.Length;
		}

		/// <summary>Hands out what was fed, waiting up to 50 ms for it; 0 on time-out or abort.</summary>
		public int Read(byte[] buffer)
		{
			lock (input)
			{
				if (input.Count == 0 && !aborted)
					Monitor.Wait(input, 50);
				int n = 0;
				while (input.Count > 0 && n < buffer.Length)
					buffer[n++] = input.Dequeue();
				Monitor.PulseAll(input);
				return n;
			}
		}

		/// <summary>Queues the bytes for one Read and returns once they were read.</summary>
		public void Feed(params byte[] data)
		{
			lock (input)
			{
				foreach (byte b in data)
					input.Enqueue(b);
				Monitor.PulseAll(input);
				for (int i = 0; i < 40 && input.Count > 0; i++)
					Monitor.Wait(input, 50);
			}
		}

		/// <summary>Waits up to 2 s until count writes were made; returns a copy of all writes.</summary>
		public List<byte[]> Written(int count)
		{
			lock (written)
			{
				for (int i = 0; i < 40 && written.Count < count; i++)
					Monitor.Wait(written, 50);
				return new List<byte[]>(written);
			}
		}
	}
}
