using System;

namespace Pridevex.ZWave.Communication
{
	/// <summary>
	/// Time class...
	/// 
	/// </summary>
	public class Time
	{
		
		internal byte weekday;
		internal byte hour;
		internal byte minute;
		
		public Time()
		{
			this.weekday = this.hour = this.minute = 0;
		}

		public Time(byte weekday, byte hour, byte minute)
		{
			this.minute = minute;
			this.hour = hour;
			this.weekday = weekday;
		}

		public Time(DateTime dt)
		{
			this.minute = (byte)dt.Minute;
			this.hour = (byte)dt.Hour;
			this.weekday = (byte)dt.DayOfWeek;
		}
	}

	public class DataPacket
	{
		/// <summary>
		/// Packets built empty hold at most 100 bytes; AddPayload returns false rather than growing
		/// the buffer.
		/// </summary>
		private const int BUFFER_SIZE = 100;
		private DateTime timestamp;
		private byte[] buffer;
		private int idx;
		private byte sequenceNumber;
		
		public DataPacket()
		{
			idx = 0;
			buffer = new byte[BUFFER_SIZE];
		}

		public DataPacket(byte[] payload)
		{
			if(payload == null)
			{
				throw new ArgumentNullException("payload");
			}
			// The caller's array is kept, not copied, and its whole length counts as payload, so
			// the packet is full and AddPayload on it fails.
			buffer = payload;
			idx = payload.Length;
		}

		public DateTime Timestamp
		{
			get { return timestamp; }
			set { timestamp = value;}
		}
		
		public bool AddPayload(byte data)
		{
			if(idx > buffer.Length -1)
			{
				return false;
			}
			else
			{
				buffer[idx++] = data;
				return true;
			}
		}

		public bool AddPayload(byte[] payload)
		{
			if(payload == null)
			{
				throw new ArgumentNullException("payload");
			}
			if( (idx + payload.Length) > buffer.Length)
			{
				return false;
			}
			else
			{
				payload.CopyTo(buffer, idx);				
				// The cast to byte wraps lengths of 256 or more, so this index stays correct only
				// for payloads under 256 bytes.
				idx += (byte)payload.Length;
				return true;
			}
		}

		public byte[] GetPayload()
		{
			// Returns a fresh copy holding only the filled part, so callers cannot change the
			// packet through it.
			byte[] pl = new byte[idx];
			Array.Copy(buffer, 0, pl, 0, idx);
			return pl;
		}

		public int Length
		{
			get { return idx; }
		}

		public byte SequenceNumber
		{
			get	{ return sequenceNumber; }
			set { sequenceNumber = value; }
		}
		
		public override string ToString()
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(BUFFER_SIZE);
			for(int i=0; i<idx; i++)
			{
				strBuilder.Append(buffer[i]);
				strBuilder.Append(' ');
			}
			return strBuilder.ToString();
		}			

		/// <summary>
		/// Defines equels operator, two DataPacket objects are qeuals if the content of the two objects are equal.
		/// </summary>
		/// <param name="dp1">An DataPacket object.</param>
		/// <param name="dp2">An DataPacket object.</param>
		/// <returns>True if dp1 equals dp2.</returns>
		public static bool operator == (DataPacket dp1, DataPacket dp2)
		{
			// A null operand equals only another null.
			if(((object) dp1) == null || ((object) dp2)==null)
			{
				return ((object) dp1) == ((object) dp2);
			}
			// check length first.
			if(dp1.Length != dp2.Length)
			{
				return false;
			}
			// check contents..
			for(int i=0; i<dp1.Length; i++)
			{
				// Only content is compared; SequenceNumber and Timestamp do not take part in
				// equality.
				if(dp1.buffer[i] != dp2.buffer[i])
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
		/// <param name="dp1">An DataPacket object.</param>
		/// <param name="dp2">An DataPacket object.</param>
		/// <returns>False if dp1 equals dp2, otherwise true.</returns>
		public static bool operator !=(DataPacket dp1, DataPacket dp2)
		{
			return !(dp1 == dp2);
		}

		/// <summary>
		/// Defines if this DataPacket is equal to another DataPacket. 
		/// </summary>
		/// <param name="obj">Another DataPacket object</param>
		/// <returns>True if this object is equal to other DataPacket object.</returns>
		public override bool Equals(object obj)
		{
			if(!(obj is DataPacket))
			{
				return false;
			}
			return this == (DataPacket)obj;
		}

		   
		public override int GetHashCode()
		{
			// The hash follows the compared content, so equal packets hash alike.
			int hash = Length;
			for(int i=0; i<Length; i++)
			{
				hash = hash * 31 + buffer[i];
			}
			return hash;
		}
	}
}
