using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event arguments for a AddNode event.
    /// </summary>
    public class AddNodeEventArgs : EventArgs
    {
        private NodeStatus nodeStatus;
        private Node node;
        private DataFrame.CommandType cmd;
        private bool protocolDone;
        /// <summary>
        /// Constructor for the AddNodeEventArgs class.
        /// </summary>
        /// <param name="node">The new node.</param>
        /// <param name="cmd">The command indicate with the AddNode.</param>
        /// <param name="nodeStatus">The status of the nodes when adding it into the network.</param>
        /// <param name="protocolDone">Indicates if adding the new node is done.</param>
        public AddNodeEventArgs(Node node, DataFrame.CommandType cmd, NodeStatus nodeStatus, bool protocolDone)
        {
            // Values are stored as given with no null or range check; Node may be null and the
            // handler has to allow for it.
            this.node = node;
            this.cmd = cmd;
            this.nodeStatus = nodeStatus;
            // Subscribers can use this flag to tell an intermediate step of adding a node from the
            // final one.
            this.protocolDone = protocolDone;
        }

        /// <summary>
        /// The added node.
        /// </summary>
        public Node Node
        {
            get { return node; }
        }

        /// <summary>
        /// The command causing the event.
        /// </summary>
        public DataFrame.CommandType Command
        {
            get { return cmd; }
        }

        /// <summary>
        /// The status of the node.
        /// </summary>
        public NodeStatus NodeStatus
        {
            get { return nodeStatus; }
        }

        /// <summary>
        /// True if protocol is done.
        /// </summary>
        public bool ProtocolDone
        {
            get { return protocolDone; }
        }

    }
}
