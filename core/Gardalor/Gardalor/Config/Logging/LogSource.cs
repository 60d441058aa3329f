using System;
using System.Collections.Generic;
using System.IO;

namespace Gardalor.Config.Logging
{
    /// <summary>
    /// The states a run reached (VersionParameter), kept until Flush writes them, one a line with the
    /// time, to states.log in the program's data folder: the smoke test reads how far a start got.
    /// </summary>
    public static class LogSource
    {
        private static readonly List<string> States = new List<string>();

        /// <summary>The file Flush writes to.</summary>
        public static string StatesFilePath { get; set; } = Path.Combine(AppDataPaths.DataFolder, "states.log");

        public static void SetState(string state)
        {
            lock (States)
            {
                States.Add(DateTime.Now.ToString("s") + " " + state);
            }
        }

        public static void Flush()
        {
            lock (States)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(StatesFilePath));
                File.AppendAllLines(StatesFilePath, States);
                States.Clear();
            }
        }
    }
}
