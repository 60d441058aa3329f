/*
 * Holds per-channel blur settings, which are a list of named polygon zones plus a blur level. The
 * default is one two-point zone at Medium. BlurZone copies the points it is given, while
 * ChannelSpecificSettings keeps the list reference it receives.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor;
using Localization;

namespace MotionBlur.Common
{
    [Serializable]
    [GardalorSerializable]
    public sealed class BlurZone
    {
        private readonly Point[] _polygonPoints;
        private readonly Guid _id;
        private readonly string _name;

        public BlurZone(Guid id, Point[] polygonPoints, string name)
        {
            _id = id;
            _name = name;
            // Copying into a new array keeps later edits to the caller's array out of this zone; a
            // null array throws here.
            var length = polygonPoints.Length;
            _polygonPoints = new Point[length];
            Array.Copy(polygonPoints, _polygonPoints, length);
        }

        public Guid Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller writing elements changes this zone's
        /// points.
        /// </summary>
        public Point[] PolygonPoints
        {
            get { return _polygonPoints; }
        }
    }

    [Serializable]
    [GardalorSerializable]
    public class ChannelSpecificSettings
    {
        private readonly List<BlurZone> _blurZones;

        public ChannelSpecificSettings(List<BlurZone> zones, BlurOptions blurOptions)
        {
            _blurZones = zones;
            BlurOptions = blurOptions;
        }

        public ChannelSpecificSettings(ChannelSpecificSettings settings)
        {
            // The list is shared rather than copied, so adding or removing zones through either
            // instance shows in both.
            _blurZones = settings.BlurZones;
            BlurOptions = settings.BlurOptions;
        }

        public List<BlurZone> BlurZones
        {
            get { return _blurZones; }
        }

        public BlurOptions BlurOptions { get; }

        public static ChannelSpecificSettings GetDefaultSettings()
        {
            var defaultZone = new BlurZone(Guid.NewGuid(), new[] { new Point(0, 0), new Point(1, 1) }, Strings.MacroscopSDK.ZoneDefaultName + " 1");
            return new ChannelSpecificSettings(new List<BlurZone> { defaultZone }, BlurOptions.Medium);
        }
    }
}
