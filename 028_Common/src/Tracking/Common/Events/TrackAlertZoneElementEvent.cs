/*
 * Event that carries one tracking alert zone's settings, keyed by the zone's Guid. The zone is
 * stored only as a byte array in the legacy BER format, and the Settings property converts between
 * bytes and object on every access.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using Gardalor.RealTimeFrameProviding;
using Tracking.Common;

namespace Tracking.Common.Events
{
    /// <summary>
    /// Событие Alert'а зоны для трекинга
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("2DCFE220-78A3-404B-8AA5-493533F64932")]
    [EventSource("86C4DA90-11F3-4EF6-9420-8EAEB1D565A0")]
    [DistributeEventOnArchiveServer(true, false)]
    [EventSaveable(EventSaveMode.SaveWhenExists, "TrackingZone", EventGenerationFrequency.NotMoreThanOncePerSecond)]
    public class TrackAlertZoneElementEvent : RawEvent
    {
        /// <summary>
        /// Настройки зоны.
        /// AlertZoneID – guid зоны,
        /// Settings – настройки данной зоны (Направление, время и proto).
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(0)]
        public Guid AlertZoneID;

        /// <summary>
        /// Stays null until Settings is assigned, and reading Settings before that throws, because
        /// MemoryStream rejects a null array.
        /// </summary>
        [EventFieldSaveableOrScenariesUsable(1, false)]
        private byte[] serializedSettings;


        public TrackAlertZoneElementEvent() { }

        public TrackingAlertZone Settings
        {
            // Each read deserializes a new TrackingAlertZone, so changes to the returned object
            // never reach the stored bytes. The zone must be reassigned to update them.
            get
            {
                using(var stream = new MemoryStream(serializedSettings))
                {
                    return SettingsSerializer.DeserializeWithBerFormattingAndLegacyCheck<TrackingAlertZone>(stream);
                }
            }
            set
            {
                using(var memoryStream = new MemoryStream())
                {
                    SettingsSerializer.SerializeWithBerFormattingLegacy(memoryStream, value);
                    memoryStream.Position = 0;
                    serializedSettings = memoryStream.ToArray();
                }
            }
        }
    }
}
