using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// An event handler used by a controller when data is received from a node. 
    /// Event argument is an DataPacket object containing the node number and the received data.
    /// </summary>
    public class ApplicationCommandEventArgs : EventArgs
    {
        /// <summary>
        /// The packet is stored by reference and handed back as is, so handlers see whatever object
        /// the sender passed in.
        /// </summary>
        private DataPacket packet;
        /// <summary>
        /// Constructor for the ApplicationCommandEventArgs class.
        /// </summary>
        /// <param name="packet">A received packet to indicate as property.</param>
        public ApplicationCommandEventArgs(DataPacket packet)
        {
            this.packet = packet;
        }

        /// <summary>
        /// Get method for the received packet.
        /// </summary>
        public DataPacket GetPacket
        {
            // Read-only property despite the Get prefix; there is no setter, so the packet
            // reference cannot be replaced after construction.
            get { return packet; }
        }
    }

    /// <summary>
    /// Event used by a slave when receiving a command addressed to it.
    /// </summary>
    public class ApplicationSlaveCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Same layout as ApplicationCommandEventArgs; the separate type lets subscribers tell
        /// slave-addressed commands apart by event type.
        /// </summary>
        private DataPacket packet;

        /// <summary>
        /// Constructor for the ApplicationSlaveCommandEventArgs class..
        /// </summary>
        /// <param name="packet">A received packet to indicate as property.</param>
        public ApplicationSlaveCommandEventArgs(DataPacket packet)
        {
            this.packet = packet;
        }

        /// <summary>
        /// Get method for the received packet.
        /// </summary>
        public DataPacket GetPacket
        {
            get { return packet; }
        }
    }

    /// <summary>
    /// Event args for handling an unknown package.
    /// </summary>
    public class UnknownCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Holds a frame that the receiver did not recognise, so subscribers can inspect or log it
        /// instead of it being lost.
        /// </summary>
        private DataPacket packet;

        /// <summary>
        /// Constructor for the UnknownCommandEventArgs class.
        /// </summary>
        /// <param name="packet">The packet indicate when receiving event.</param>
        public UnknownCommandEventArgs(DataPacket packet)
        {
            this.packet = packet;
        }

        /// <summary>
        /// Returns the packet received from the node through event received.
        /// </summary>
        public DataPacket GetPacket
        {
            get
            {
                return packet;
            }
        }

    }
}
