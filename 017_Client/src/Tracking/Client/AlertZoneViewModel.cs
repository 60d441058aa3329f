using System.Collections.Generic;
using System.Windows;
using CommonTools.Algorithms.Tracking;
using Gardalor.Analysis.VideoAnalysts;
using GUISDK.Helpers;
using Tracking.Common;

namespace Tracking.Client
{
    /// <summary>
    /// One alert zone in the settings editor. Edits stay in the view model until SaveSettings, which
    /// makes them the zone that ToAlertZone returns.
    /// </summary>
    internal class AlertZoneViewModel : BaseViewModel
    {
        private TrackingAlertZone _alert;

        public AlertZoneViewModel(TrackingAlertZone alert, bool useAdvancedTracking)
        {
            _alert = alert;
            Name = alert.Name;
            Points = new List<Point>(alert.Points);
            Direction = alert.Direction;
            Time = alert.Time;
            DetectionClasses = alert.DetectionClasses;
            DetectionSubClasses = alert.DetectionSubClasses;
            UseAdvancedTracking = useAdvancedTracking;
        }

        public AlertZoneType Type => _alert.Type;

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set
            {
                NotifyPropertySet(() => Name, value);
                if (string.IsNullOrWhiteSpace(value))
                    MarkPropertyInvalid(() => Name, Localization.Strings.Tracker.Settings.EmptyAlertName);
                else
                    MarkPropertyValid(() => Name);
            }
        }

        /// <summary>
        /// Two points for a line, at least three corners for a zone.
        /// </summary>
        public List<Point> Points
        {
            get { return NotifyPropertyGet(() => Points); }
            set
            {
                NotifyPropertySet(() => Points, value);
                int needed = Type == AlertZoneType.LineIntersection ? 2 : 3;
                bool isValid = value != null && (Type == AlertZoneType.LineIntersection ? value.Count == needed : value.Count >= needed);
                if (isValid)
                    MarkPropertyValid(() => Points);
                else
                    MarkPropertyInvalid(() => Points, Localization.Strings.Tracker.Settings.WrongAlertPoints);
            }
        }

        public AlertZoneDirection Direction
        {
            get { return NotifyPropertyGet(() => Direction); }
            set { NotifyPropertySet(() => Direction, value); }
        }

        /// <summary>
        /// Seconds an object must stay in a long-stay zone.
        /// </summary>
        public int Time
        {
            get { return NotifyPropertyGet(() => Time); }
            set
            {
                NotifyPropertySet(() => Time, value);
                if (value > 0)
                    MarkPropertyValid(() => Time);
                else
                    MarkPropertyInvalid(() => Time, Localization.Strings.Tracker.Settings.WrongAlertTime);
            }
        }

        public DetectionClasses DetectionClasses
        {
            get { return NotifyPropertyGet(() => DetectionClasses); }
            set { NotifyPropertySet(() => DetectionClasses, value); }
        }

        public DetectionSubClasses DetectionSubClasses
        {
            get { return NotifyPropertyGet(() => DetectionSubClasses); }
            set { NotifyPropertySet(() => DetectionSubClasses, value); }
        }

        /// <summary>
        /// The object classes can be chosen only with advanced tracking.
        /// </summary>
        public bool UseAdvancedTracking
        {
            get { return NotifyPropertyGet(() => UseAdvancedTracking); }
            set { NotifyPropertySet(() => UseAdvancedTracking, value); }
        }

        public void SaveSettings()
        {
            _alert = new TrackingAlertZone(_alert.ZoneId, Name, _alert.Type, new List<Point>(Points), Direction, Time, DetectionClasses, DetectionSubClasses);
        }

        public TrackingAlertZone ToAlertZone()
        {
            return _alert;
        }
    }
}
