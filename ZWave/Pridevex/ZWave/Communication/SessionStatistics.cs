using System;

namespace Pridevex.ZWave.Communication
{
    /// <summary>
    /// Statistics for sessions.
    /// </summary>
    public class SessionStatistics
    {
        /// <summary> Number of outstanding transmit packets </summary>
        internal int transmittedPackets = 0;

        /// <summary> Number of outstanding receive packets </summary>
        internal int receivedPackets = 0;

        /// <summary> Number of duplicate packets </summary>
        internal int duplicatePackets = 0;

        /// <summary> Number of packets received asynchonously </summary>
        internal int asyncPackets = 0;

        /// <summary> Number of receive timeouts </summary>
        internal int receiveTimeouts = 0;

        /// <summary>
        /// Creates a new instance of the <i>SessionStatistics</i> class.
        /// </summary>
        public SessionStatistics()
        {
        }

        /// <summary>
        /// Creates a new instance of the <i>SessionStatistics</i> class with
        /// the specified values.
        /// </summary>
        /// <param name="stats">The initial values</param>
        public SessionStatistics(SessionStatistics stats)
        {
            // A null source throws at once and names the parameter, before any counter is read.
            if (stats == null)
                throw new ArgumentNullException("stats");

            // The five counters are copied by value into a separate object. Later updates to the
            // source do not change this copy, so it can serve as a point-in-time snapshot of
            // session traffic.
            transmittedPackets = stats.transmittedPackets;
            receivedPackets = stats.receivedPackets;
            duplicatePackets = stats.duplicatePackets;
            asyncPackets = stats.asyncPackets;
            receiveTimeouts = stats.receiveTimeouts;
        }
    }
}
