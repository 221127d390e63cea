/*
 * Keeps the latest power (watts) and energy (watt-hour) readings for a set of node ids and polls
 * each node for new readings. Poll() walks the registered nodes and asks the main form for both
 * readings. Readings come back through SetWatts and SetWattHours. When both readings of a node
 * have arrived fresh, one semicolon-separated line is appended to an optional log file chosen with
 * SetFile. All shared state (the dictionary, the polling flag and the log writer) is guarded by
 * lock(this). A node that keeps failing is dropped from polling until its error count is reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Threading;

namespace ZWavePCController
{
    class Poller
    {
        /// <summary>
        /// Failure count at which Poll() stops requesting readings from a node; ResetErrors or a
        /// successful SetWatts/SetWattHours sets the count back to zero.
        /// </summary>
        const int MAX_ERROR_COUNT = 3;

        /// <summary>
        /// One reading as a number plus its display text; NewValue starts true and marks a reading
        /// that has not yet been paired with the other reading into a log line.
        /// </summary>
        class Value
        {
            public double BaseValue { get; private set; }
            public string Formatted { get; private set; }
            public bool NewValue { get; set; }

            public Value(double baseValue, string formatted)
            {
                BaseValue = baseValue;
                Formatted = formatted;
                NewValue = true;
            }
        }

        /// <summary>
        /// Readings and failure count for one node; each reading stays null until its first Set
        /// call.
        /// </summary>
        class Measurement
        {
            public Value watts;
            public Value wattHours;
            public int errorCount;

            public Measurement()
            {
                watts = null;
                wattHours = null;
                errorCount = 0;
            }
        }

        Form1 mainForm;
        StreamWriter logFile;
        bool polling;

        /// <summary>
        /// Keyed by node id; every read and write of it happens inside lock(this).
        /// </summary>
        Dictionary<byte, Measurement> measurement = new Dictionary<byte, Measurement>();

        public Poller(Form1 form)
        {
            mainForm = form;
        }

        /// <summary>
        /// Closes the log under the same lock that WriteValue uses, so a line is never written to a
        /// writer while it is being closed here.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (logFile != null)
                {
                    logFile.Close();
                    logFile = null;
                }
            }
        }

        /// <summary>
        /// A duplicate id is ignored, so an existing node keeps its readings and error count.
        /// </summary>
        public void Add(byte id)
        {
            lock (this)
            {
                if (!measurement.ContainsKey(id))
                    measurement.Add(id, new Measurement());
            }
        }

        public void Remove(byte id)
        {
            lock (this)
            {
                measurement.Remove(id);
            }
        }

        /// <summary>
        /// Returns null both for an unknown id and for a node that has no watts reading yet; the
        /// other three getters follow the same rule.
        /// </summary>
        public string GetWattsFormatted(byte id)
        {
            Measurement m;
            lock(this)
            {
                if (measurement.TryGetValue(id, out m))
                    return m.watts == null ? null : m.watts.Formatted;
            }
            return null;
        }

        public string GetWattHoursFormatted(byte id)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                    return m.wattHours == null ? null : m.wattHours.Formatted;
            }
            return null;
        }

        /// <summary>
        /// Returns the raw number rather than the display text; ServiceHandler formats it for its
        /// replies.
        /// </summary>
        public double? GetWattsValue(byte id)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                    return m.watts == null ? null : (double?)m.watts.BaseValue;
            }
            return null;
        }

        public double? GetWattHoursValue(byte id)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                    return m.wattHours == null ? null : (double?)m.wattHours.BaseValue;
            }
            return null;
        }

        /// <summary>
        /// Stores the reading and writes a log line only if a fresh watt-hour reading is waiting.
        /// Example: after Poll clears both flags, watts arrives first and no line is written;
        /// wattHours then arrives, finds watts.NewValue true, clears both flags and writes one
        /// line.
        /// </summary>
        public void SetWatts(byte id, double baseValue, string formatted)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                {
                    m.watts = new Value(baseValue, formatted);
                    m.errorCount = 0;
                    if (m.wattHours != null && m.wattHours.NewValue)
                    {
                        m.wattHours.NewValue = false;
                        m.watts.NewValue = false;
                        WriteValue(id, m);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SetWatts; whichever of the two readings arrives second triggers the log line.
        /// </summary>
        public void SetWattHours(byte id, double baseValue, string formatted)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                {
                    m.wattHours = new Value(baseValue, formatted);
                    m.errorCount = 0;
                    if (m.watts != null && m.watts.NewValue)
                    {
                        m.watts.NewValue = false;
                        m.wattHours.NewValue = false;
                        WriteValue(id, m);
                    }
                }
            }
        }

        private void PollFailed(byte id)
        {
            Measurement m;
            lock (this)
            {
                if (measurement.TryGetValue(id, out m))
                    m.errorCount++;
            }
        }

        /// <summary>
        /// Clearing both flags first stops readings left from an earlier round from pairing with a
        /// single reading of this round. The lock is released before the device requests. The first
        /// failed request adds one error and skips the second request.
        /// </summary>
        private void Poll(byte id)
        {
            lock (this)
            {
                Measurement m;
                if (measurement.TryGetValue(id, out m))
                {
                    if (m.wattHours != null) m.wattHours.NewValue = false;
                    if (m.watts != null) m.watts.NewValue = false;
                }
            }

            Thread.Sleep(10);
            if (!mainForm.getWatts(id)) { PollFailed(id); return; }
            Thread.Sleep(10);
            if (!mainForm.getWattHours(id)) { PollFailed(id); return; }
        }

        /// <summary>
        /// The polling flag makes an overlapping call return at once. Ids are copied under the
        /// lock, so nodes can be added or removed while they are polled one by one without the lock
        /// held.
        /// </summary>
        public void Poll()
        {
            List<int> ids = new List<int>();

            lock (this)
            {
                if (polling)
                    return;
                polling = true;

                // With the limit of 3, a node whose count has reached 3 is skipped in every round
                // until its count is reset.
                foreach (byte id in measurement.Keys)
                    if (measurement[id].errorCount < MAX_ERROR_COUNT)
                        ids.Add(id);
            }

            foreach (int i in ids)
            {
                Poll((byte)i);
            }

            lock (this)
            {
                polling = false;
            }
        }

        public void ResetErrors()
        {
            lock (this)
            {
                foreach (byte id in measurement.Keys)
                    measurement[id].errorCount = 0;
            }
        }
        
        /// <summary>
        /// An empty name is treated as null. Any open log is closed first, and a null or empty name
        /// opens no new file. FileMode.Create truncates an existing file, and FileShare.Read lets
        /// other programs read it while it is written.
        /// </summary>
        public void SetFile(string filename)
        {
            lock (this)
            {
                if (filename == "") filename = null;
        
                if (logFile != null)
                {
                    logFile.Close();
                }
                
                if (filename != null)
                {
                    logFile = new StreamWriter(File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read));
                }
            }
        }

        /// <summary>
        /// Called from a setter that already holds the lock. Monitor locks are re-entrant, so this
        /// lock and the getter calls do not block. Each line reads time;id;wattHours;watts, where
        /// the time is in HH:mm:ss form such as 14:05:09, and a missing text becomes an empty
        /// field.
        /// </summary>
        private void WriteValue(byte id, Measurement m)
        {
            lock (this)
            {
                if (logFile != null)
                {
                    try
                    {
                        string[] fields = new string[4] {
                            DateTime.Now.ToString("T", CultureInfo.InvariantCulture),
                            id.ToString(),
                            GetWattHoursFormatted(id), 
                            GetWattsFormatted(id),
                        };

                        for (int i = 0; i < fields.Length; i++)
                            if (fields[i] == null) fields[i] = "";

                        // Flushing after every line keeps the file current for readers while the
                        // writer stays open.
                        logFile.Write(String.Join(";", fields) + "\n");
                        logFile.Flush();
                    }
                    catch (Exception) {}
                }
            }
        }

        /// <summary>
        /// Calls to this method are left out of the build unless the DEBUG symbol is defined.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugPrint(string s)
        {
            Console.WriteLine(s);
        }

    }
}
