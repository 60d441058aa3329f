using Gardalor;

namespace SelvoTra
{
    /// <summary>The program's use, event by event: it goes to the program's log (no statistics service is sent to).</summary>
    internal static class UsageStatistics
    {
        public static void RegisterEvent(string eventName)
        {
            AppLog.ForTag("UsageStatistics").LogInfo(eventName);
        }
    }
}
