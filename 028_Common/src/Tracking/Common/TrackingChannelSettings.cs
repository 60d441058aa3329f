/*
 * Per-channel tracking settings: the alert zone list, the minimum and maximum object-size
 * rectangles, a ZoneBase and an advanced-tracking flag, all fixed after construction.
 * GetDefaultSettings builds a single moving-in-zone alert with fixed sizes. ConvertFromOldSettings
 * maps the legacy ChannelSettings into this type and is called by TrackerSettingsCompatibility
 * during deserialization. GetDetectionAndTrackingOptions turns the advanced flag into pipeline
 * options.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.Analysis.TrackerNS;
using Gardalor.Analysis.VideoAnalysts;
using CommonTools.DetectionAndTracking;
using GUISDK;
using AlertZoneType = CommonTools.Algorithms.Tracking.AlertZoneType;
using AlertZoneDirection = CommonTools.Algorithms.Tracking.AlertZoneDirection;

namespace Tracking.Common
{
    [Serializable, GardalorSerializable]
    public class TrackingChannelSettings : ChannelSettingsBase
    {
        /// <summary>
        /// плагин должен создавать путь к экземпляру класса <see cref="ChannelSettings"/>
        /// и вызывать в сериализаторе <see cref="TrackerSettingsCompatibility"/>, из-за того есть классы c подобным именем
        /// d BERToGUISDK.dll и BERLIB.dll(ChannelSettings), но с другим namespace. Для того, чтобы нормально работать с этим
        /// классом необходимо и плагину сохранять его в сериализованном формате, а не json-формате, в противном случае, сервер не
        /// сможет получить расширенные настройки канала.
        /// </summary>
        public TrackingChannelSettings(List<TrackingAlertZone> alertList, Rect minObjectSize, Rect maxObjectSize, ZoneBase zone, bool useAdvancedTracking)
        {
            // The list reference is stored as given, so the caller and Alerts share the same list.
            _alertList = alertList;
            _minObjectSize = minObjectSize;
            _maxObjectSize = maxObjectSize;
            _zone = zone;
            _useAdvancedTracking = useAdvancedTracking;
        }

        public static TrackingChannelSettings GetDefaultSettings()
        {
            var alerts = new List<TrackingAlertZone>
            {
                new TrackingAlertZone(AlertZoneType.MovingInZone){}
            };

            // WPF Rect takes x, y, width and height. The minimum box is therefore 0.05 by 0.05 at
            // (0.1, 0.1), and the maximum is 0.7 by 0.7 at (0.2, 0.2).
            var minSize = new Rect(0.1f, 0.1f, 0.05f, 0.05f);
            var maxSize = new Rect(0.2f, 0.2f, 0.7f, 0.7f);
            var zone = new ZoneBase(40, 30);

            return new TrackingChannelSettings(alerts, minSize, maxSize, zone, false);
        }

        public static TrackingChannelSettings ConvertFromOldSettings(ChannelSettings oldSettings)
        {
            // Sizes and zone are not taken from the old settings. They repeat the values used by
            // GetDefaultSettings.
            Rect minSize = new Rect(0.1f, 0.1f, 0.05f, 0.05f);
            Rect maxSize = new Rect(0.2f, 0.2f, 0.7f, 0.7f);
            ZoneBase zone = new ZoneBase(40, 30);
            List<TrackingAlertZone> alerts = new List<TrackingAlertZone>();
            foreach (var alert in oldSettings.Alerts)
            {
                // These casts keep the numeric enum values, so the old and new enums must share
                // the same numbering.
                var alertType = (AlertZoneType)alert.AlertType;
                var direction = (AlertZoneDirection)alert.Direction;

                // Each converted zone keeps the old guid, name, points and time. Its classes come
                // from the channel-wide ObjectClasses, and it gets all subclasses.
                alerts.Add(new TrackingAlertZone(
                    alert.ProcessorGuid, alert.Name, alertType, alert.Points, direction, alert.Time, Convert(oldSettings.ObjectClasses), DetectionSubClasses.All));
            }
            // With no old alerts, one MovingInZone zone is added with time 30 and the converted
            // classes, so the resulting list is never empty.
            if (oldSettings.Alerts.Count == 0)
            {
                DetectionClasses detectionClasses = Convert(oldSettings.ObjectClasses);

                TrackingAlertZone defaultZone = new TrackingAlertZone(AlertZoneType.MovingInZone, detectionClasses, DetectionSubClasses.All);
                alerts.Add(defaultZone);
            }

            return new TrackingChannelSettings(alerts, minSize, maxSize, zone, oldSettings.UseAdvancedTracking);
        }

        public List<TrackingAlertZone> Alerts => _alertList;
        public Rect MinObjectSize => _minObjectSize;
        public Rect MaxObjectSize => _maxObjectSize;
        public ZoneBase Zone => _zone;
        public bool UseAdvancedTracking => _useAdvancedTracking;
        public DetectionAndTrackingOptions GetDetectionAndTrackingOptions
        {
            get
            {
                // Tracking is always set. Advanced mode adds TrackerAdvanced; otherwise the main
                // detector and the second filter pipeline are enabled instead.
                var options = DetectionAndTrackingOptions.Tracking;

                if(UseAdvancedTracking)
                {
                    options |= DetectionAndTrackingOptions.TrackerAdvanced;
                }
                else
                {
                    options |= DetectionAndTrackingOptions.EnableMainDetector;
                    options |= DetectionAndTrackingOptions.EnableFilterSecondPipeline;
                }
                return options;
            }
        }

        private static DetectionClasses Convert(ObjectClasses classes)
        {
            // The bit pattern is cast unchanged. Only when Lorry is set is DetectionClasses.Lorry
            // cleared and Truck added, so every other flag passes through as it was.
            DetectionClasses detectionClasses = (DetectionClasses)classes;
            bool containsLorries = classes.HasFlag(ObjectClasses.Lorry);
            if(containsLorries)
            {
                detectionClasses  = detectionClasses & ~DetectionClasses.Lorry; // снять флаг
                detectionClasses  = detectionClasses | DetectionClasses.Truck;
            }
            return detectionClasses;
        }

        private readonly Rect _minObjectSize;
        private readonly Rect _maxObjectSize;
        private readonly List<TrackingAlertZone> _alertList;
        private readonly ZoneBase _zone;
        private readonly bool _useAdvancedTracking;
    }
}
