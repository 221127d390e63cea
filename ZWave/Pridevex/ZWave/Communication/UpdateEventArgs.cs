using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// UpdateEventArgs holds information about an update received from a node.
    /// </summary>
    public class UpdateEventArgs : EventArgs
    {
        private byte status;
        private byte id;

        /// <summary>
        /// Constructor for the UpdateEventArgs class.
        /// </summary>
        /// <param name="status">The status reported by the node.</param>
        /// <param name="id">The node id.</param>
        public UpdateEventArgs(byte status, byte id)
        {
            // Both values are raw bytes from the protocol; no mapping to named states is done
            // here.
            this.status = status;
            this.id = id;
        }

        /// <summary>
        /// The status reported by the node.
        /// </summary>
        public byte Status
        {
            get { return status; }
        }

        /// <summary>
        /// The node id.
        /// </summary>
        public byte Id
        {
            get { return id; }
        }
    }
}
