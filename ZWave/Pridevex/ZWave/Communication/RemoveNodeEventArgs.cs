using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event argument for a RemoveNode event,
    /// </summary>
    public class RemoveNodeEventArgs : EventArgs
    {
        private Node node;
        private DataFrame.CommandType cmd;

        /// <summary>
        /// Constructor for the RemoveNodeEventArgs class.
        /// </summary>
        /// <param name="node">The node to remove.</param>
        /// <param name="cmd">The command indicate when removing the new node.</param>
        public RemoveNodeEventArgs(Node node, DataFrame.CommandType cmd)
        {
            // No check is done; the node and command pass through to handlers unchanged.
            this.node = node;
            this.cmd = cmd;
        }

        /// <summary>
        /// The node to remove.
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

    }
}
