using System;
using System.IO;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.Rest.Exceptions;
using Gardalor.ScheduledReports;
using PlateRecognition.Common;
using PlateRecognition.Common.Settings.Vit.Feature;
using PlateRecognition.Rest.Settings;
using PlateRecognition.Settings;
using PlateRecognition.Settings.Vit.Settings;
using Xunit;

namespace PlateRecognition.Tests
{
    public class SettingsTests
    {
        public SettingsTests()
        {
            Common.PlateRecognitionCommon.Logger = new McLogManager(null);
        }

        [Fact]
        public void TheXmlFileOverlaysOnlyTheValuesItSets()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<ChannelSettings><DynamicOutputTimeout>-1</DynamicOutputTimeout><DynamicDurationWithoutAccess>500</DynamicDurationWithoutAccess>"
                                    + "<PlatePixSizeMin>0</PlatePixSizeMin><PlatePixSizeMax>300</PlatePixSizeMax><DynamicOutputFrameCount>9</DynamicOutputFrameCount></ChannelSettings>");
            ChannelSettings settings = ChannelSettings.GetDefaultSettings();

            Assert.True(CommonSettingsProcessor.SetDynamicParamsFromFile(ref settings, file));

            Assert.Equal((2000000L, 500L, -1, 300, 9u, 80u), (settings.DynamicOutputTimeout, settings.DynamicDurationWithoutAccess, settings.PlatePixSizeMin,
                settings.PlatePixSizeMax, settings.DynamicOutputFrameCount, settings.DynamicComparableSymbolsMin));
            File.WriteAllText(file, "<ChannelSettings><DynamicOutputTimeout>x</DynamicOutputTimeout></ChannelSettings>");
            Assert.False(CommonSettingsProcessor.SetDynamicParamsFromFile(ref settings, file));
            Assert.False(CommonSettingsProcessor.SetDynamicParamsFromFile(ref settings, file + ".missing"));
        }

        [Fact]
        public void TheRestJsonCarriesTheDatabaseIdBothWaysAndABadIdIsRefused()
        {
            var converter = new VitPlateRecognitionSettingsConverter(new NewtonsoftJsonConverter());
            var current = new PluginSettings { generalSettings = GeneralSettings.GetDefaultSettings(), channelSpecificSettings = ChannelSettings.GetDefaultSettings() };
            ((ChannelSettings)current.channelSpecificSettings).DbId = "gate_1";

            Assert.Equal("{\"ChannelSettings\":{\"DbId\":\"gate_1\"}}", converter.ToJsonSettings(current));
            Assert.Equal("{\"ChannelSettings\":{\"DbId\":\"\"}}", converter.ToJsonSettings(new PluginSettings()));

            PluginSettings changed = converter.ToPluginSettings("{\"ChannelSettings\":{\"DbId\":\"yard_2\"}}", current);
            Assert.Equal("yard_2", ((ChannelSettings)changed.channelSpecificSettings).DbId);
            Assert.Equal(40, ((ChannelSettings)changed.channelSpecificSettings).ImageThreshold);
            Assert.Equal("gate_1", ((ChannelSettings)current.channelSpecificSettings).DbId);
            Assert.Equal("gate_1", ((ChannelSettings)converter.ToPluginSettings("{}", current).channelSpecificSettings).DbId);
            Assert.Throws<RestParsingException>(() => converter.ToPluginSettings("{\"ChannelSettings\":{\"DbId\":\"no spaces\"}}", current));
        }

        [Fact]
        public void TheScheduledReportOffersBlankOrCsvForPlatesAndCsvOrXlsxForParking()
        {
            var capability = new PlateScheduledReportCapability();
            Assert.Equal(new[] { ScheduledReportType.Blank, ScheduledReportType.Csv }, capability.AvailableReportTypes);
            capability.ScheduledReportContentType = ScheduledReportContentType.ParkingTraffic;
            Assert.Equal(new[] { ScheduledReportType.Csv, ScheduledReportType.Xlsx }, capability.AvailableReportTypes);
        }

        [Fact]
        public void WithoutTheEngineInstalledItsPathsFallBackToProgramFilesAndTheModuleIsUnavailable()
        {
            Assert.False(PluginCommon.IsModuleAvailiable());
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "BrirarelAuto"), EngineLibraryPaths.EngineSystemPath);
            Assert.EndsWith(Path.Combine("BrirarelAuto", "modules"), EngineLibraryPaths.EngineModulesPath);
            Assert.Throws<CarException>(() => SpecialPaths.GetModuleFolder("1"));
        }
    }
}
