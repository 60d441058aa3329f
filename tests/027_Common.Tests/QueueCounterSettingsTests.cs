using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Xunit;

namespace QueueCounter.Common.Tests
{
    public class QueueCounterSettingsTests
    {
        [Fact]
        public void StoredSettingsWithoutAPersonSizeGetTheDefaultOne()
        {
            var settings = QueueCounterSettings.DefaultSettings();
            // What a stored settings file without the optional HumanRect field reads as.
            settings.HumanRect = new Rect();
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, settings);
                stream.Position = 0;

                Assert.Equal(new Rect(0.45, 0.45, 0.1, 0.1), ((QueueCounterSettings)formatter.Deserialize(stream)).HumanRect);
            }
        }
    }
}
