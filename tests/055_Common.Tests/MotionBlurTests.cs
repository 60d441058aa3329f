using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Gardalor;
using Gardalor.Config;
using MotionBlur.Common;
using Moq;
using Xunit;

namespace MotionBlur.Tests
{
    public class MotionBlurTests
    {
        private static readonly Guid MotionBlurId = new Guid("D1DF4D7D-05D4-4895-8327-C095B9ACF7FB");

        private static byte[] Stored(object value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        [Fact]
        public void TheChannelsBlurSettingsAreReadBackFromTheConfigAndTheMaskAnswerKeepsItsMask()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(BlurOptions).Assembly });
            Assert.Equal("MotionBlur.Common", host.Plugins.Single().Name);
            Assert.NotNull(PluginContext.Logger);

            var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Lobby" };
            channel.AnalystsSettings[MotionBlurId] = Stored(ChannelSpecificSettings.GetDefaultSettings());
            var config = new CommonConfig();
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            var reader = new PluginsConfigReader(Mock.Of<ICommonConfigReader>(r => r.GetCommonConfig() == config));

            var settings = (ChannelSpecificSettings)reader.GetFullPluginSettingsForChannel(MotionBlurId, channel.Id).channelSpecificSettings;
            Assert.Equal(BlurOptions.Medium, settings.BlurOptions);
            BlurZone zone = settings.BlurZones.Single();
            Assert.Equal("Zone default name 1", zone.Name);
            Assert.Equal(new[] { new System.Windows.Point(0, 0), new System.Windows.Point(1, 1) }, zone.PolygonPoints);

            var mask = new short[,] { { 0, 1 }, { 1, 0 } };
            var answer = (MotionBlurGetMaskAndSettingsCommandResult)new BinaryFormatter().Deserialize(new MemoryStream(Stored(new MotionBlurGetMaskAndSettingsCommandResult(mask, BlurOptions.High))));
            Assert.Equal(mask, answer.MotionMask);
            Assert.Equal(BlurOptions.High, answer.BlurOptions);
        }
    }
}
