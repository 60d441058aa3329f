using System;
using System.Collections.Generic;
using System.Linq;
using AbandonedObject.Common;
using Gardalor;
using GUISDK;
using Xunit;

namespace AbandonedObject.Tests
{
    public class AbandonedObjectTrackerTests
    {
        private const int Width = 80, Height = 60;
        private static readonly DateTime Start = new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>A grey 80 x 60 BGR frame with white boxes (x, y, width, height) on it.</summary>
        private static ImageData Frame(int second, params int[][] boxes)
        {
            var data = new byte[Width * Height * 3];
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    bool inBox = boxes.Any(b => x >= b[0] && x < b[0] + b[2] && y >= b[1] && y < b[1] + b[3]);
                    data[(y * Width + x) * 3] = data[(y * Width + x) * 3 + 1] = data[(y * Width + x) * 3 + 2] = inBox ? (byte)250 : (byte)100;
                }
            }
            return new ImageData(Width, Height, data, Start.AddSeconds(second), 24, Width * 3);
        }

        /// <summary>Frames every 5 s up to the last second; each second's boxes come from the scene.</summary>
        private static Dictionary<int, List<DetectedObject>> Watch(AbandonedObjectSettings settings, int lastSecond, Func<int, int[][]> scene)
        {
            var tracker = new AbandonedObjectTracker(settings);
            var found = new Dictionary<int, List<DetectedObject>>();
            for (int second = 0; second <= lastSecond; second += 5)
            {
                List<DetectedObject> objects = tracker.ProcessFrame(Frame(second, scene(second)));
                if (objects.Count > 0)
                {
                    found[second] = objects;
                }
            }
            return found;
        }

        [Fact]
        public void ABoxLeftInTheHallIsFoundOnceItHasStoodForTheDetectionTime()
        {
            var settings = new AbandonedObjectSettings { AlarmTime = TimeSpan.FromSeconds(30) };

            Dictionary<int, List<DetectedObject>> found = Watch(settings, 120, second => second >= 60 ? new[] { new[] { 30, 20, 10, 8 } } : new int[0][]);

            // Eight frames (35 s) with the box, the oldest frame kept (55 s before) without it.
            Assert.Equal(95, found.Keys.First());
            DetectedObject box = found[95].Single();
            // The box's edges (the neighbourhoods that mix both colours) reach two pixels beyond it.
            Assert.Equal(new System.Windows.Rect(28, 18, 14, 12), box.Rect);
            Assert.Equal(Start.AddSeconds(65), box.AppearanceTime);
        }

        [Fact]
        public void ObjectsOutsideTheZoneOrGoneBeforeTheDetectionTimeAreNotFound()
        {
            var zone = new ZoneBase(40, 30);
            for (int row = 0; row < 30; row++)
            {
                for (int column = 20; column < 40; column++)
                {
                    zone.Map[row, column] = 0;
                }
            }
            var settings = new AbandonedObjectSettings { AlarmTime = TimeSpan.FromSeconds(30), Zone = zone };

            // One box stays in the right half (out of the zone); another stands 20 s in the left half and is taken away.
            Dictionary<int, List<DetectedObject>> found = Watch(settings, 150, second =>
                second >= 60 && second < 80 ? new[] { new[] { 50, 20, 10, 8 }, new[] { 10, 20, 10, 8 } } : second >= 60 ? new[] { new[] { 50, 20, 10, 8 } } : new int[0][]);

            Assert.Empty(found);
        }
    }
}
