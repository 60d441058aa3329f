using System;

namespace Gardalor.NewArchive
{
    /// <summary>Marks in the archive's log where a run of archive operations (a repair) stands.</summary>
    internal static class GlobalManager
    {
        public static DateTime? OperationsRecordStarted { get; private set; }

        public static void StartOperationsRecord()
        {
            OperationsRecordStarted = DateTime.UtcNow;
            ArchiveEntryPoint.Log.LogInfo("Archive operations record: " + OperationsRecordStarted.Value.ToString("o"));
        }

        public static void StopOperationsRecord()
        {
            ArchiveEntryPoint.Log.LogInfo("Archive operations record ended: " + DateTime.UtcNow.ToString("o"));
            OperationsRecordStarted = null;
        }
    }
}
