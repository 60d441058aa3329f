using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using HeatMaps.Common;
using HeatMaps.GUI.Report;
using HeatMaps.GUI.Report.Settings;
using Moq;
using Xunit;

namespace HeatMaps.Tests
{
    public class HeatMapsTests
    {
        private static readonly Guid Hall = Guid.NewGuid(), Yard = Guid.NewGuid(), Removed = Guid.NewGuid();
        private static readonly DateTime Nine = new DateTime(2026, 6, 1, 9, 0, 0, DateTimeKind.Utc);

        private static IPluginsConfigReader Config()
        {
            var config = new CommonConfig();
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = Hall, Name = "Hall" });
            config.ChannelsConfig.RootSecObject.channels.Add(new SecChannel { Id = Yard, Name = "Yard" });
            return new PluginsConfigReader(Mock.Of<ICommonConfigReader>(reader => reader.GetCommonConfig() == config));
        }

        /// <summary>One recorded hour of a 2 x 2 grid per event, saved as the server's archive writer saves them.</summary>
        private static IArchiveEventsReader Archive(params Tuple<Guid, int, int[]>[] hours)
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "heatmaps-" + Guid.NewGuid().ToString("N"));
            var writer = new ArchiveWriter();
            foreach (Tuple<Guid, int, int[]> hour in hours)
            {
                var rawEvent = new HeatMapDataEvent(2, 2, hour.Item3, Nine.AddHours(hour.Item2), Nine.AddHours(hour.Item2 + 1));
                writer.WriteEvent(CoreEvent.CreateChannelEvent(hour.Item1, rawEvent, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
            }
            return new ArchiveEventsReaderFactory().CreateArchiveEventsReader();
        }

        private static HeatMapsReportSettings Settings(HeatMapColorLegendType legend, int fromHour, int toHour, params Guid[] channels)
        {
            var viewModel = new HeatMapsReportSettingsViewModel(null);
            HeatMapRequest request = viewModel.FillRequest(Guid.Empty, channels.ToList(), Nine.AddHours(fromHour), Nine.AddHours(toHour));
            return viewModel.GetHeatMapReportMultiChannelSettings(channels.ToList(), request, new Size(4, 4), legend);
        }

        [Fact]
        public void TheMapSumsTheChannelsRecordedHoursAndPaintsTheBusiestCellRed()
        {
            IArchiveEventsReader archive = Archive(
                Tuple.Create(Hall, 0, new[] { 10, 0, 0, 20 }),
                Tuple.Create(Hall, 1, new[] { 30, 0, 0, 0 }),
                Tuple.Create(Hall, 5, new[] { 0, 90, 0, 0 }));
            using (var generator = new HeatMapsPicturesGenerator(archive, Config(), new ArchiveIntervalsReceiver()))
            {
                generator.Generate(Settings(HeatMapColorLegendType.Relative, 0, 2, Hall, Yard, Removed));

                Assert.Equal(new Dictionary<Guid, bool> { [Hall] = true, [Yard] = false, [Removed] = false }, generator.GetSuccessfulChannels());
                Bitmap map = generator.Pictures[Hall];
                // Top left 40 (the busiest): red; bottom right 20 (half): green; the others had nothing.
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), map.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), map.GetPixel(3, 3).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 64).ToArgb(), map.GetPixel(3, 0).ToArgb());
                Assert.False(generator.Pictures.ContainsKey(Yard));

                // With the logarithmic legend the quieter cell shows warmer: log 21 / log 41 of the way.
                generator.Generate(Settings(HeatMapColorLegendType.Logarithmic, 0, 2, Hall));
                Assert.True(generator.Pictures[Hall].GetPixel(3, 3).R > 0);
            }
        }

        [Fact]
        public void ARequestNeedsAChannelAndAPeriodAndShowsTheChannelAskedForWhenItIsChosen()
        {
            var viewModel = new HeatMapsReportSettingsViewModel(null);
            Assert.Null(viewModel.FillRequest(Hall, new List<Guid>(), Nine, Nine.AddHours(1)));
            Assert.Null(viewModel.FillRequest(Hall, new List<Guid> { Hall }, Nine, Nine));
            Assert.False(viewModel.IsRequestUpdated);
            Assert.Equal(Yard, viewModel.FillRequest(Hall, new List<Guid> { Yard }, Nine, Nine.AddHours(1)).DisplayedChannel);
            Assert.Equal(Hall, viewModel.FillRequest(Hall, new List<Guid> { Yard, Hall }, Nine, Nine.AddHours(1)).DisplayedChannel);
            Assert.True(viewModel.IsRequestUpdated);
        }
    }
}
