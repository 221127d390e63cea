using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// The event argument for a NodeTest event.
    /// </summary>
    public class TestEventArgs : EventArgs
    {
        private byte testCommand;
        private byte state;
        private byte nodeId;
        private byte status;
        private UInt32 testCounter;

        /// <summary>
        /// Constructor for the TestEventArgs class.
        /// </summary>
        /// <param name="testCommand">The command used for testing.</param>
        /// <param name="state">The state of the test.</param>
        /// <param name="nodeId">The node id being tested.</param>
        /// <param name="status">The status of the test command.</param>
        /// <param name="testCounter">The number of tests carried out in this session.</param>
        public TestEventArgs(byte testCommand, byte state, byte nodeId, byte status, UInt32 testCounter)
        {
            this.testCommand = testCommand;
            this.state = state;
            this.nodeId = nodeId;
            this.status = status;
            // testCounter is stored but has no getter, so subscribers cannot read it.
            this.testCounter = testCounter;
        }

        /// <summary>
        /// The command used for testing.
        /// </summary>
        public byte GetCommand
        {
            get { return testCommand; }
        }

        /// <summary>
        /// The state of the test.
        /// </summary>
        public byte GetState
        {
            get { return state; }
        }

        /// <summary>
        /// The node id being tested.
        /// </summary>
        public byte NodeId
        {
            get { return nodeId; }
        }

        /// <summary>
        /// The status of the test command.
        /// </summary>
        public byte Status
        {
            get { return status; }
        }
    }
}
