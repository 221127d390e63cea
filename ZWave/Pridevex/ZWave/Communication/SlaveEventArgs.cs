using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event argument for a AssignRoute event.
    /// </summary>
    public class SlaveEventArgs : EventArgs
    {
        private byte status;
        private byte orgId;
        private byte newId;

        /// <summary>
        /// Constructor for the SlaveEventArgs class.
        /// </summary>
        /// <param name="status">The status of the node.</param>
        /// <param name="orgId">The node id originally assigned to the node.</param>
        /// <param name="newId">The node id now assinged to the node.</param>
        public SlaveEventArgs(byte status, byte orgId, byte newId)
        {
            // When orgId equals newId, the node id was left unchanged.
            this.status = status;
            this.orgId = orgId;
            this.newId = newId;
        }

        /// <summary>
        /// The status of the node.
        /// </summary>
        public byte Status
        {
            get { return status; }
        }

        /// <summary>
        /// The node id originally assigned to the node.
        /// </summary>
        public byte OriginalId
        {
            get { return orgId; }
        }

        /// <summary>
        /// The node id now assigned to the node.
        /// </summary>
        public byte NewId
        {
            get { return newId; }
        }
    }
}
