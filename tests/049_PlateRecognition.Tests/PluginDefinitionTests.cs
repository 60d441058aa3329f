using AutoVPRSPlugin;
using Gardalor;
using PlateRecognition.Common;
using PlateRecognition.Events;
using Xunit;

namespace PlateRecognition.Tests
{
    public class PluginDefinitionTests
    {
        [Fact]
        public void TheHostLoadsThePluginWhichRegistersThePlateEventsAndBothEnginesAnalystsAndSetsItsLoggers()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());

            host.LoadPlugins(new[] { typeof(PlateRecognizedEvent).Assembly });

            Assert.Contains(host.Plugins, p => p.Name == "PlateRecognition.Common");
            Assert.Equal(new[] { typeof(PlateRecognizedEvent), typeof(CmdUpBarrierEvent), typeof(CmdDownBarrierEvent), typeof(ParkingZoneCountChangedEvent),
                typeof(ParkingZoneStatusUpdatedEvent), typeof(ParkingZoneCapacityEvent), typeof(ZoneCountUpdatedVisualizationEvent) }, host.ExternalEvents);
            Assert.Equal(new[] { typeof(VitAnalyst), typeof(AutoMarshalAnalyst) }, host.Analysts);
            Assert.NotNull(PlateRecognitionCommon.Logger);
            Assert.NotNull(PlateRecognitionCommon.AppInfo.CommonApplicationConfigPath);
            Assert.Equal("In", LocalizationManager.LocManager.Translate("AutoVPRSPlugin.Enums.In"));
        }
    }
}
