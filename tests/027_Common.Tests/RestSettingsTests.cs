using System.Linq;
using Gardalor;
using Gardalor.Rest.Exceptions;
using QueueCounter.Common;
using Xunit;

namespace QueueCounter.Common.Tests
{
    public class RestSettingsTests
    {
        private readonly PluginSettingsConverter _converter = new PluginSettingsConverter(new NewtonsoftJsonConverter());

        [Fact]
        public void ZonesSentOverRestReplaceTheChannelsZones()
        {
            string json = _converter.SerializeSettings(new PluginSettings { channelSpecificSettings = Tills() });
            json = json.Replace("\"MaxAllowedCount\":0", "\"MaxAllowedCount\":12").Replace("\"ShouldAlertOnMaxCount\":false", "\"ShouldAlertOnMaxCount\":true");

            var settings = (ChannelSpecificSettings)_converter.DeserializeSettings(json, new PluginSettings()).channelSpecificSettings;

            QueueDetectionZone zone = settings.DetectionZones.Single();
            Assert.Equal(12, zone.MaxAllowedCount);
            Assert.True(zone.ShouldAlertOnMaxCount);
            Assert.Equal(SmoothingMode.Interval10Sec, zone.SmoothingMode);
            Assert.Equal("Tills 1", zone.Name);
        }

        [Fact]
        public void JsonWithoutZonesKeepsTheChannelsZones()
        {
            var current = Tills();

            var settings = (ChannelSpecificSettings)_converter.DeserializeSettings("{}", new PluginSettings { channelSpecificSettings = current }).channelSpecificSettings;

            Assert.Same(current.DetectionZones, settings.DetectionZones);
        }

        private static ChannelSpecificSettings Tills()
        {
            var zone = new QueueDetectionZone(System.Guid.NewGuid(), new GUISDK.ZonePolygon("Tills 1"), SmoothingMode.Interval10Sec, Sensitivity.Medium, 0, false);
            return new ChannelSpecificSettings(new System.Collections.Generic.List<QueueDetectionZone> { zone });
        }

        [Theory]
        [InlineData("{\"ChannelSettings\":{\"DetectionZones\":[]}}")]
        [InlineData("{\"ChannelSettings\":{\"DetectionZones\":[ZONE,ZONE,ZONE,ZONE,ZONE,ZONE,ZONE]}}")]
        [InlineData("{\"ChannelSettings\":{\"DetectionZones\":[{\"Contour\":{\"Name\":\"Tills\"},\"MaxAllowedCount\":100}]}}")]
        [InlineData("{\"ChannelSettings\":{\"DetectionZones\":[{\"Contour\":{\"Name\":\"Tills: 1-3\"},\"MaxAllowedCount\":5}]}}")]
        public void ZonesOutsideTheRulesAreRefused(string json)
        {
            json = json.Replace("ZONE", "{\"Contour\":{\"Name\":\"Tills\"},\"MaxAllowedCount\":5}");

            Assert.Throws<RestParsingException>(() => _converter.DeserializeSettings(json, new PluginSettings()));
        }
    }
}
