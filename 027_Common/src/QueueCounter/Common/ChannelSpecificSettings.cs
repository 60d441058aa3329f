/*
 * Holds one channel's list of queue detection zones as its serializable settings object. Both
 * constructors keep the given list reference, so the copy constructor shares the list with its
 * source and a change made through either is seen by both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Gardalor;
using GUISDK;
using QueueCounter.Common.Events;
using ZoneData = QueueCounter.Common.QueueZone;
// ReSharper disable RedundantNameQualifier
// ReSharper disable SuggestBaseTypeForParameter


namespace QueueCounter.Common
{
    [Serializable]
    [GardalorSerializable]
    public sealed class ChannelSpecificSettings
    {
        public List<QueueDetectionZone> DetectionZones { get; }

        public ChannelSpecificSettings(
            List<QueueDetectionZone> detectionZones)
        {
            DetectionZones = detectionZones;
        }

        public ChannelSpecificSettings(
            ChannelSpecificSettings settings)
        {
            DetectionZones = settings.DetectionZones;
        }

        /// <summary>
        /// The default holds exactly one default zone, which meets the validator's zone-count range
        /// of 1 to 6.
        /// </summary>
        public static ChannelSpecificSettings GetDefaultSettings()
        {
            List<QueueDetectionZone> zoneSettings = new List<QueueDetectionZone> {
                QueueDetectionZone.GetDefaultZone()
            };

            return new ChannelSpecificSettings(zoneSettings);
        }
    }
}
