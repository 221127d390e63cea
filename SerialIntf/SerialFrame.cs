/*
 * Holds a line of serial text as bytes in the payload buffer inherited from Frame, converting one
 * char to one byte and back; GetFrameBuffer and GetCommand read only the first payloadIdx bytes.
 */
using System;
using Pridevex.ZWave.Communication;

namespace SerialIntf
{
    public class SerialFrame : Frame
    {
        public SerialFrame( String s )
        {
            this.AddPayload( s );
        }

        public SerialFrame()
        {
        }

        public SerialFrame( SerialFrame f )
        {
            this.AddPayload( f.GetFrameBuffer() );
        }

        public byte[] GetFrameBuffer()
        {
            // The array is sized to payloadIdx, so its length is exactly the count of bytes added.
            byte[] ret = new byte[this.payloadIdx];
            Array.Copy( this.payloadBuffer, 0, ret, 0, this.payloadIdx );
            return ret;
        }

        public bool AddPayload( String s )
        {
            char[] c = s.ToCharArray();
            byte[] b = new byte[c.Length];
            for( int i = 0; i < c.Length; i++ )
            {
                // The cast keeps only the low 8 bits, so 'é' (233) survives but '€' (8364) becomes
                // 172.
                b[i] = (byte)c[i];
            }
            return AddPayload( b );
        }

        public String GetCommand()
        {
            char[] c = new char[this.payloadIdx];
            for( int i = 0; i < this.payloadIdx; i++ )
            {
                c[i] = (char)payloadBuffer[i];
            }
            return new string( c );
        }

        public override string ToString()
        {
            return "Serial Frame: '" + this.GetCommand() + "'";
        }
    }
}
