using System;
using System.Diagnostics;

namespace Gardalor
{
    /// <summary>A notice one of the programs sends another through InterproccessEventsExchange; it names the program that sent it.</summary>
    [Serializable]
    public class InterprocessEventBase
    {
        public string InitiatorFullPath { get; set; } = CurrentExecutablePath();

        private static string CurrentExecutablePath()
        {
            try
            {
                return Process.GetCurrentProcess().MainModule?.FileName;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
