using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event argument for a RequestNodeInfo event.
    /// </summary>
    public class RequestNodeInfoEventArgs : EventArgs
    {
        private Node node;

        /// <summary>
        /// Constructor for the RequestNodeInfoEventArgs class.
        /// </summary>
        /// <param name="node">The RequestNode for which info is requested.</param>
        public RequestNodeInfoEventArgs(Node node)
        {
            // The node is passed through unchecked, so a null argument reaches subscribers as a
            // null Node.
            this.node = node;
        }

        /// <summary>
        /// The node on which info is requested.
        /// </summary>
        public Node Node
        {
            get { return node; }
        }
    }
}
