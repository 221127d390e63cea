using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event argument for a NodeFailed event.
    /// </summary>
    public class NodeFailedEventArgs : EventArgs
    {
        private byte status;
        private bool returnValue;

        /// <summary>
        /// Constructor for the NodeFailedEventArgs class.
        /// </summary>
        /// <param name="status">The status of the node.</param>
        /// <param name="returnValue">True if RemoveFailedNodeID was called in the library.</param>
        public NodeFailedEventArgs(byte status, bool returnValue)
        {
            // Status is kept as a raw byte and never interpreted; the meaning comes from whoever
            // raises the event.
            this.status = status;
            this.returnValue = returnValue;
        }

        /// <summary>
        /// The status of the node's failed node id.
        /// </summary>
        public byte Status
        {
            get { return status; }
        }

        /// <summary>
        /// True if RemoveFailedNodeID was called in the library.
        /// </summary>
        public bool ReturnValue
        {
            get { return returnValue; }
        }
    }
}
