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
            string json = _converter.SerializeSettings(new PluginSettings());
            json = json.Replace("\"MaxAllowedCount\":0", "\"MaxAllowedCount\":12").Replace("\"ShouldAlertOnMaxCount\":false", "\"ShouldAlertOnMaxCount\":true");

            var settings = (ChannelSpecificSettings)_converter.DeserializeSettings(json, new PluginSettings()).channelSpecificSettings;

            QueueDetectionZone zone = settings.DetectionZones.Single();
            Assert.Equal(12, zone.MaxAllowedCount);
            Assert.True(zone.ShouldAlertOnMaxCount);
            Assert.Equal(SmoothingMode.Interval10Sec, zone.SmoothingMode);
            Assert.Equal(ChannelSpecificSettings.GetDefaultSettings().DetectionZones[0].Name, zone.Name);
        }

        [Fact]
        public void JsonWithoutZonesKeepsTheChannelsZones()
        {
            var current = ChannelSpecificSettings.GetDefaultSettings();

            var settings = (ChannelSpecificSettings)_converter.DeserializeSettings("{}", new PluginSettings { channelSpecificSettings = current }).channelSpecificSettings;

            Assert.Same(current.DetectionZones, settings.DetectionZones);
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
