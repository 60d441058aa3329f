using System;
using System.Windows;
using GUISDK;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// A sensor channel's counting settings: the smallest height counted as a person (mm), the counting
    /// line (relative 0..1 points, crossing from the arrow's tail to its head counts as in) and the
    /// zone drawn by hand, null when the sensor picks its zone itself.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class ChannelSpecificSettings
    {
        public ChannelSpecificSettings(short minHumanHeight, Point linePoint1, Point linePoint2, ZoneBase zone)
        {
            MinHumanHeight = minHumanHeight;
            LinePoint1 = linePoint1;
            LinePoint2 = linePoint2;
            Zone = zone;
        }

        /// <summary>
        /// Copies the settings; with copyZone the zone's map is copied too, otherwise both share it.
        /// </summary>
        public ChannelSpecificSettings(ChannelSpecificSettings settings, bool copyZone)
            : this(settings.MinHumanHeight, settings.LinePoint1, settings.LinePoint2,
                   copyZone && settings.Zone != null ? new ZoneBase(settings.Zone.Map) : settings.Zone)
        {
        }

        public short MinHumanHeight { get; }

        public Point LinePoint1 { get; }

        public Point LinePoint2 { get; }

        public ZoneBase Zone { get; }

        public bool UsingManualZoneSetup => Zone != null;

        /// <summary>
        /// 1500 mm, a horizontal line across the middle of the frame, no zone drawn by hand.
        /// </summary>
        public static ChannelSpecificSettings GetDefaultSettings()
        {
            return new ChannelSpecificSettings(1500, new Point(0.1, 0.5), new Point(0.9, 0.5), null);
        }
    }
}
