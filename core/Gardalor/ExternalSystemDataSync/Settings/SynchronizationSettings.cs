using System;
using System.Collections.Generic;
using ExternalSystemDataSync.SyncStatus;
using Newtonsoft.Json;

namespace ExternalSystemDataSync.Settings
{
    /// <summary>
    /// One synchronization of persons from an outside system into a face module: which system, how
    /// often and how many at a time, and the system's own settings as its JSON string. A server keeps
    /// a list of them as JSON (SerializeSettings / DeserializeSettings).
    /// </summary>
    public class SynchronizationSettings
    {
        public SynchronizationSettings(Guid synchronizationId, bool isEnabled, int synchronizationPortion,
            uint intervalBetweenSynchronizationsMs, ModuleSettings moduleSettings, FileSystemFaceSyncSettings externalSystemSettings,
            ReferencedFilesSettings.Format referencedFilesFormat, string additionalInfo)
            : this(synchronizationId, isEnabled, synchronizationPortion, intervalBetweenSynchronizationsMs, moduleSettings,
                JsonConvert.SerializeObject(externalSystemSettings), FileSystemFaceSyncSettings.SystemId, additionalInfo)
        {
            ReferencedFilesFormat = referencedFilesFormat;
        }

        public SynchronizationSettings(Guid synchronizationId, bool isEnabled, int synchronizationPortion,
            uint intervalBetweenSynchronizationsMs, ModuleSettings moduleSettings, string externalSystemSettings,
            Guid externalSystemType, string additionalInfo)
        {
            SynchronizationId = synchronizationId;
            IsEnabled = isEnabled;
            SynchronizationPortion = synchronizationPortion;
            IntervalBetweenSynchronizationsMs = intervalBetweenSynchronizationsMs;
            ModuleSettings = moduleSettings;
            ExternalSystemSettings = externalSystemSettings;
            ExternalSystemType = externalSystemType;
            AdditionalInfo = additionalInfo;
        }

        [JsonConstructor]
        private SynchronizationSettings()
        {
        }

        public Guid SynchronizationId { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>How many persons one request carries.</summary>
        public int SynchronizationPortion { get; set; }

        public uint IntervalBetweenSynchronizationsMs { get; set; }

        public ModuleSettings ModuleSettings { get; set; }

        /// <summary>The outside system's id (ExternalSystemInfo's system id).</summary>
        public Guid ExternalSystemType { get; set; }

        /// <summary>The outside system's own settings, as its settings control wrote them.</summary>
        public string ExternalSystemSettings { get; set; }

        public ReferencedFilesSettings.Format ReferencedFilesFormat { get; set; }

        public string AdditionalInfo { get; set; }

        public string GetExternalSystemSettingsString()
        {
            return ExternalSystemSettings;
        }

        public static string SerializeSettings(List<SynchronizationSettings> settings)
        {
            return JsonConvert.SerializeObject(settings);
        }

        public static List<SynchronizationSettings> DeserializeSettings(string json)
        {
            return JsonConvert.DeserializeObject<List<SynchronizationSettings>>(json);
        }

        /// <summary>The server's answer to GET /api/external-system-data-synchronization/{id}.</summary>
        public static SyncStatusWithShortDescription DeserializeSyncStatus(string json)
        {
            return JsonConvert.DeserializeObject<SyncStatusWithShortDescription>(json);
        }
    }
}
