using System;

namespace ZWavePCController
{
    /// <summary>
    /// This class has the responsibility to contain the information about a each day's schedule.
    /// The class contains the running counter (identifier) that needs to be incremented after the 
    /// whole schedule has been updated.
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// Holds one entry per weekday; entry i is built with day number i + 1, so days run 1 to 7.
        /// </summary>
        ScheduleEntry[] entries;
        public int ScheduleUpdateCount { get; private set; }
        public const int NO_ENTRIES = 7;

        /// <summary>
        /// Default constructor, it is very important that Schedule has
        /// the invalidate function called before using schedules as it
        /// generates a time stamp that is unique. This is discoverable by the
        /// schedule update, so the nodes can detect if version changes to fetch
        /// scheule again from controller.
        /// </summary>
        public Schedule()
        {
            // NOTE: needs to have none-zero value so will start at 1
            ScheduleUpdateCount = new Random().Next(0, 255) + 1;

            // allocate entries
            entries = new ScheduleEntry[NO_ENTRIES];

            // Init weekdays
            for (int i = 0; i < entries.Length; i++)
                entries[i] = new ScheduleEntry(i + 1);
        }
        /// <summary>
        /// Takes a day number from 1 to 7; day 1 maps to array slot 0.
        /// </summary>
        public ScheduleEntry GetByDay(int day)
        {
            return entries[day - 1];
        }
        /// <summary>
        /// Takes a zero-based slot from 0 to 6, unlike GetByDay.
        /// </summary>
        public ScheduleEntry GetByIndex(int idx)
        {
            return entries[idx];
        }
        /// <summary>
        /// This function must be called to change the identifier 
        /// that is changed whenever the schedule is modified.
        /// The updated schedule will be detected by the schedule update system.
        /// </summary>
        public void Invalidate()
        {
            // increment modification counter
            // keep within range 1 - 255 (index == 0 never used)
            if (++ScheduleUpdateCount > 255)
                ScheduleUpdateCount = 1;
        }
        /// <summary>
        /// Expects the text Encode writes: the count on the first line, one blank line, then each
        /// day's lines ended by a blank line, in day order. Running out of lines before all seven
        /// days are read throws.
        /// </summary>
        public void Decode(string s)
        {
            System.IO.StringReader ss = new System.IO.StringReader(s);
            string line;

            line = ss.ReadLine();
            if (line == null)
                throw new Exception();
            // Update count
            ScheduleUpdateCount = int.Parse(line);

            // Skip blank line
            line = ss.ReadLine();
            // This line's content is not checked; it is only required to exist.
            if (line == null)
                throw new Exception();

            // Process each day's schedule
            for (int i = 0; i < entries.Length; i++)
            {
                // Lines are rejoined with "\n" so the entry decodes the same text shape it
                // produced.
                string schedEntry = "";
                // read all lines until empty
                while (true)
                {
                    line = ss.ReadLine();
                    if (line == null)
                        throw new Exception();
                    // check for empty string
                    if (line.Length == 0)
                        break;
                    schedEntry += line;
                    schedEntry += "\n";
                }

                entries[i].Decode(schedEntry);
            }

            // A loaded schedule counts as a change, so the count read from the file is moved on by
            // one, for example 255 becomes 1.
            Invalidate();

        }
        public String Encode()
        {
            // The count line is followed by an empty line so Decode's skip finds it. The extra
            // "\n" after each entry closes that day's block.
            string s = "";

            // Encode first line
            s += ScheduleUpdateCount.ToString();
            s += "\n";
            s += "\n";

            for (int i = 0; i < entries.Length; i++)
            {
                // Encode all entries
                s += entries[i].Encode();
                s += "\n";
            }

            return s;
        }
        private string GetFileName()
        {
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return appDataPath + @"\zwave_pc_controller.schedule.txt";
        }

        /// <summary>
        /// Attempt to write the schedule to the files.
        /// to the file. No loss of function if this one doesn't 
        /// work.
        /// </summary>
        public void WriteToFile()
        {
            // Any failure to write is ignored and the schedule stays only in memory.
            try
            {
                string s = Encode();

                System.IO.StreamWriter sw = new System.IO.StreamWriter(GetFileName());
                sw.Write(s);
                sw.Close();

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A missing file leaves the schedule as it is. A malformed file can leave days before the
        /// failing one already overwritten.
        /// </summary>
        public void ReadFromFile()
        {
            try
            {
                string filename = GetFileName();
                // Check if the file in the default directory exist, then load it
                if (!System.IO.File.Exists(filename))
                    return;
                // load file
                // Decode can throw partway through; the reader is closed all the same.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filename))
                    Decode(sr.ReadToEnd());
            }
            catch (Exception)
            {

            }
        }
    }
}
