/*
 * Models a weekly heating schedule. One ScheduleEntry per day holds nine SetPoints, and each
 * SetPoint is a start time plus a state, or is marked unused. Both types convert to and from a
 * compact text form. A day is one line per set point, and Decode needs exactly as many lines as
 * Encode produces.
 */
using System;
using Pridevex.ZCmdClass;
using System.IO;

namespace ZWavePCController
{
    public class SetPoint
    {
        public StateType State
        {
            get;
            set;
        }

        public bool Used
        {
            get;
            set;
        }

        public DateTime Start
        {
            get;
            set;
        }

        public enum StateType : byte
        {
            ENERGY_SAVING = (byte)'z',
            NORMAL = 0x00
        };

        public SetPoint()
        {
            State = StateType.NORMAL;
            Used = false;
            Start = new DateTime();
        }

        /// <summary>
        /// The first letter decides the case. "u" means unused, with the start at midnight today.
        /// Otherwise, for example "e0730", hh=7 and mm=30 give today at 07:30 with ENERGY_SAVING.
        /// Any other first letter throws after Start has been set.
        /// </summary>
        public void Decode(string s)
        {
            DateTime now = DateTime.Now;

            if (s.StartsWith("u"))
            {
                Used = false;
                Start = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                return;
            }

            Used = true;

            int hh, mm;
            hh = Int32.Parse(s.Substring(1, 2));
            mm = Int32.Parse(s.Substring(3, 2));
            Start = new DateTime(now.Year, now.Month, now.Day, hh, mm, 0);
            if (s.StartsWith("e"))
                State = StateType.ENERGY_SAVING;
            else if (s.StartsWith("n"))
                State = StateType.NORMAL;
            else throw new Exception();
        }

        /// <summary>
        /// Inverse of Decode: NORMAL at 18:05 encodes as "n1805" and an unused point as "u", while
        /// the date part of Start is dropped.
        /// </summary>
        public string Encode()
        {
            if (!Used)
                return "u";

            return (State == StateType.ENERGY_SAVING ? "e" : "n") + 
                Start.Hour.ToString("D2") + Start.Minute.ToString("D2");
        }
    }

    public class ScheduleEntry
    {
        /// <summary>
        /// Fixed number of set points per day; Decode reads exactly this many lines.
        /// </summary>
        public const int NO_SETPOINTS = 9;

        public int Day { get; private set; }
        private SetPoint[] setPoints;
        
        public ScheduleEntry(int day)
        {
            this.setPoints = new SetPoint[NO_SETPOINTS];
            for (int i = 0; i < setPoints.Length; i++)
                setPoints[i] = new SetPoint();
            Day = day;
        }

        public SetPoint GetSetPoint(int idx)
        {
            return setPoints[idx];
        }

        public string DayString()
        {
            switch (Day)
            {
                case 1: return "Monday";
                case 2: return "Tuesday";
                case 3: return "Wednesday";
                case 4: return "Thursday";
                case 5: return "Friday";
                case 6: return "Saturday";
                case 7: return "Sunday";
                default: return "aaaaarrrrrrgh";
            }
        }

        /// <summary>
        /// Fewer than nine lines throw, while extra lines after the ninth are ignored.
        /// </summary>
        public void Decode(string s)
        {
            StringReader r = new StringReader(s);
            for (int i = 0; i < setPoints.Length; i++)
            {
                string line = r.ReadLine();
                if (line == null)
                    throw new Exception();
                setPoints[i].Decode(line);
            }
        }

        /// <summary>
        /// Each set point is followed by a newline, including the last, so the result splits back
        /// into nine lines for Decode.
        /// </summary>
        public string Encode()
        {
            string s = "";
            for (int i = 0; i < setPoints.Length; i++)
            {
                s += setPoints[i].Encode();
                s += "\n";
            }
            return s;
        }
    }
}
