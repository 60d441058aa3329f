/*
 * Describes a recorded file by its name, camera number and time range.
 */
using System;

namespace Recar2.Core {
    class RecordFileinfo {
        public RecordFileinfo(String fname, DateTime start, DateTime end, int camera) {
            Fname = fname;
            Start = start;
            End = end;
            Camera = camera;
        }
        public String Fname { get; private set; }
        public int Camera { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }

        public override string ToString() {
            // A zero-length range prints only the start time; times use hours-minutes-seconds
            // followed by day.month.year.
            if (End != Start)
                return string.Format("Кам {0} c {1:HH-mm-ss dd.MM.yyyy} по {2:HH-mm-ss dd.MM.yyyy}", Camera, Start, End);
            else
                return string.Format("Кам {0} c {1:HH-mm-ss dd.MM.yyyy}", Camera, Start);
        }
    }
}
