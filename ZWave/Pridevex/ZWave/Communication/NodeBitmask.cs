using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// A bit for each node id: the bit of node n is bit (n &amp; 7) of byte (n &gt;&gt; 3).
	/// </summary>
	public class NodeBitmask
	{
		private byte[] mask;

		/// <summary>
		/// Creates an empty mask of the given length in bytes.
		/// </summary>
		public NodeBitmask(byte length)
		{
			mask = new byte[length];
		}

		public bool ZWaveNodeMaskNodeIn(byte nodeId)
		{
			return (nodeId >> 3) < mask.Length && (mask[nodeId >> 3] & (1 << (nodeId & 7))) != 0;
		}

		public void ZWaveNodeMaskSetBit(byte nodeId)
		{
			if ((nodeId >> 3) < mask.Length)
				mask[nodeId >> 3] |= (byte)(1 << (nodeId & 7));
		}

		public void ZWaveNodeMaskClearBit(byte nodeId)
		{
			if ((nodeId >> 3) < mask.Length)
				mask[nodeId >> 3] &= (byte)~(1 << (nodeId & 7));
		}

		public void ZWaveNodeMaskClear()
		{
			Array.Clear(mask, 0, mask.Length);
		}

		/// <summary>
		/// True when any node's bit is set.
		/// </summary>
		public bool ZWaveNodeMaskBitsIn()
		{
			foreach (byte b in mask)
			{
				if (b != 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The byte of the mask that holds the node's bit.
		/// </summary>
		public byte Get(byte nodeId)
		{
			return mask[nodeId >> 3];
		}

		/// <summary>
		/// The whole mask.
		/// </summary>
		public byte[] Get()
		{
			return mask;
		}

		/// <summary>
		/// Loads the mask from the bytes given.
		/// </summary>
		public void Store(byte[] data)
		{
			Array.Clear(mask, 0, mask.Length);
			Array.Copy(data, mask, Math.Min(data.Length, mask.Length));
		}
	}
}
