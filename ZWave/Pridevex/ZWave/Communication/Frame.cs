using System;
using System.Text;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// The <i>Frame</i> class is the abstract base class for all communication 
	/// frames transmitted in the Frame layer
	/// </summary>
	public abstract class Frame
	{
		/// <summary>
		/// This sets the payload capacity used by the parameterless constructor and the starting
		/// capacity of the text builder in ToString.
		/// </summary>
		private const int BUFFER_SIZE = 100;

		/// <summary> 
		/// Data buffer containing the payload of the packet data frame. It is an
		/// array of bytes containing the frame payload data.
		/// </summary>
		protected byte[] payloadBuffer;

		/// <summary>
		/// Index for the payload length
		/// </summary>
		protected int payloadIdx;

		private DateTime timestamp;

		/// <summary>
		/// Creates a new instance of the <i>Frame</i> class.
		/// </summary>
		public Frame()
		{
			timestamp = DateTime.Now;
			payloadBuffer = new byte[BUFFER_SIZE];
		}

		/// <summary>
		/// Creates a new instance of the <i>Frame</i> class.
		/// </summary>
		/// <param name="payloadSize">Maximum size of the frame payload</param>
		public Frame(int payloadSize)
		{
			timestamp = DateTime.Now;
			// The capacity is fixed here and never grows afterwards. Adding beyond it returns
			// false instead of resizing.
			payloadBuffer = new byte[payloadSize];
		}

		/// <summary>
		/// Adds payload data to the payload buffer.
		/// </summary>
		/// <param name = "data">Payload data</param>
		public bool AddPayload(byte data)
		{
			// Once payloadIdx reaches the buffer length, the byte is refused and false is
			// returned. The frame is left unchanged.
			if (payloadIdx > (payloadBuffer.Length - 1))
			{
				return false;
			}
			// The index marks the count of valid bytes. Bytes past it are not part of the payload.
			payloadBuffer[payloadIdx++] = data;
			return true;
		}

		/// <summary>
		/// Adds payload data to the payload buffer.
		/// </summary>
		/// <param name = "data">Array containing the payload data</param>
		public bool AddPayload(byte[] data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			if ((payloadIdx + data.Length) > payloadBuffer.Length)
			{
				return false;
			}
			data.CopyTo(payloadBuffer, payloadIdx);
			payloadIdx += data.Length;
			return true;
		}

		/// <summary>
		/// Returns a reference to the frame payload buffer.
		/// Values from index 0 to payload size contain valid data.
		/// The remaining buffer contains uninitialized memory.
		/// </summary>
		/// <returns>
		/// Reference to the frame payload buffer.
		/// </returns>
		public byte[] GetPayloadBuffer()
		{
			return payloadBuffer;
		}

		/// <summary>
		/// Returns the number of payload bytes added to the frame payload buffer.
		/// </summary>
		/// <returns>
		/// The number of bytes inside the frame payload buffer.
		/// </returns>
		public int GetPayloadSize()
		{
			return payloadIdx;
		}

		/// <summary>
		/// Returns whether the payload buffer is full.
		/// </summary>
		/// <returns>
		/// Buffer is full.
		/// </returns>
		public bool IsPayloadFull()
		{
			// This uses the same test as the single-byte AddPayload, so true here means that call
			// would refuse.
			return payloadIdx > (payloadBuffer.Length - 1);
		}

		/// <summary/>
		public DateTime Timestamp
		{
			get { return timestamp; }
		}

		/// <summary/> 
		/// <exclude/>
		public override int GetHashCode()
		{
			// Made from the compared payload bytes, so equal frames hash alike.
			int hash = payloadIdx;
			for (int i = 0; i < payloadIdx; i++)
			{
				hash = hash * 31 + payloadBuffer[i];
			}
			return hash;
		}

		/// <summary/> 
		/// <exclude/>
		public static bool operator ==(Frame df1, Frame df2)
		{
			// A null equals only another null.
			if ((object)df1 == null || (object)df2 == null)
			{
				return (object)df1 == (object)df2;
			}
			if (df1.payloadIdx != df2.payloadIdx)
			{
				return false;
			}
			// Only the first payloadIdx bytes are compared. The timestamp and any leftover buffer
			// contents play no part, so two frames of different capacity can be equal.
			for (int i = 0; i < df1.payloadIdx; i++)
			{
				if (df1.payloadBuffer[i] != df2.payloadBuffer[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary/> 
		/// <exclude/>
		public static bool operator !=(Frame df1, Frame df2)
		{
			return !(df1 == df2);
		}

		/// <summary/> 
		/// <exclude/>
		public override bool Equals(object obj)
		{
			// Any Frame subclass passes this test, so frames of different derived types with the
			// same payload are equal.
			if (!(obj is Frame))
			{
				return false;
			}
			return this == (Frame)obj;
		}

		/// <summary/> 
		/// <exclude/>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(BUFFER_SIZE);
			for (int i = 0; i < this.payloadIdx; i++)
			{
				// Bytes are written as decimal numbers separated by single spaces, so the payload
				// 1, 255 becomes "1 255". An empty payload gives an empty string.
				sb.Append(payloadBuffer[i]);
				if ((i + 1) < payloadIdx)
				{
					sb.Append(' ');
				}
			}
			return sb.ToString();
		}
	}
}
