using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using CommonTools.Indexing;
using Gardalor;
using Gardalor.Analysis;
using Xunit;

namespace CommonTools.Tests
{
    public class ObjectSearchCommandTests
    {
        private static T RoundTrip<T>(T command)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, command);
                stream.Position = 0;
                return (T)new BinaryFormatter().Deserialize(stream);
            }
        }

        [Fact]
        public void SearchCommandsCrossToTheAnalyticsServerIntact()
        {
            var byColor = RoundTrip(new FindObjectByColorCommand(PossibleClasses.Person, new[] { Color.Red, Color.FromArgb(10, 20, 30) }));
            var frame = new ImageData(4, 2, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 }, new DateTime(2026, 1, 1), 24, 12);
            var crossCamera = RoundTrip(new FindObjectsCrossCameraCommand(frame));

            Assert.Equal(PossibleClasses.Person, byColor.ObjectType);
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.FromArgb(10, 20, 30).ToArgb() }, byColor.Colors.Select(c => c.ToArgb()));
            Assert.Null(byColor.BlockBytes);
            Assert.Equal(new System.Drawing.Size(4, 2), crossCamera.FullFrame.Size);
            Assert.Equal(24, crossCamera.FullFrame.BitPerPixel);
            Assert.Equal(12, crossCamera.FullFrame.Stride);
            Assert.Equal(frame.Data, crossCamera.FullFrame.Data);
            Assert.Equal(frame.Timestamp, crossCamera.FullFrame.Timestamp);
        }
    }
}
