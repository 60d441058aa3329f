using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Gardalor;
using Gardalor.Config;
using GUISDK;
using MaskDetection.Common;
using Moq;
using Xunit;

namespace MaskDetection.Tests
{
    public class MaskDetectionTests
    {
        private static readonly Guid MaskDetectionId = new Guid("6BD43794-EB8D-4531-BDA2-1660793BD025");

        [Fact]
        public void ThePluginRegistersItsEventsAndTheSettingsWindowsAnswerIsReadBackFromTheConfig()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(MaskDetectionSettings).Assembly });
            Assert.Equal(new[] { "MaskDetectionVisualizationEvent", "MaskDetectionAlertEvent", "ModuleNotInstalled", "NnEngineNotInitializedEvent", "MaskDetectionDebugTrajEvent", "FpsEvent" },
                host.ExternalEvents.Select(type => type.Name));
            Assert.NotNull(PluginContext.Logger);

            var zone = new ZoneBase(40, 30);
            zone.Map[0, 0] = 0;
            zone.InitPixelMap(80, 60);
            var answer = new MaskDetectionSettings(FaceDetectorSenstivity.High, new Rect(0, 0, 0.05, 0.05), new Rect(0, 0, 0.3, 0.3), zone);
            var channel = new SecChannel { Id = Guid.NewGuid(), Name = "Entrance" };
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, answer);
                channel.AnalystsSettings[MaskDetectionId] = stream.ToArray();
            }
            var config = new CommonConfig();
            config.ChannelsConfig.RootSecObject.channels.Add(channel);

            var read = (MaskDetectionSettings)new PluginsConfigReader(Mock.Of<ICommonConfigReader>(r => r.GetCommonConfig() == config))
                .GetFullPluginSettingsForChannel(MaskDetectionId, channel.Id).channelSpecificSettings;
            Assert.Equal(FaceDetectorSenstivity.High, read.FaceDetectorSensitivity);
            Assert.Equal(0.3, read.MaxObjectSize.Width);
            Assert.Equal(0, read.Zone.Map[0, 0]);
            // The zone's pixel map belongs to the frames it was made for and is not stored.
            Assert.Null(read.Zone.pixelMap);
        }
    }
}
