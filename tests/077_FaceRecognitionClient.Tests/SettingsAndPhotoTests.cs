using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.Configurator;
using FaceRecognition.Client.Configurator.Complete;
using FaceRecognition.Client.ScheduledReports;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Settings;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using Gardalor.ScheduledReports;
using GUISDK;
using Moq;
using Xunit;

namespace FaceRecognition.Client.Tests
{
    public class SettingsAndPhotoTests
    {
        private readonly FaceSystem _system = new FaceSystem();
        private readonly Mock<ISettingsHost> _host = new Mock<ISettingsHost>();

        public SettingsAndPhotoTests()
        {
            var channelInfo = new Mock<IChannelSettings>();
            channelInfo.Setup(c => c.HostSettings).Returns(_system.Root);
            _host.Setup(h => h.GetChannelSettingsInfo()).Returns(channelInfo.Object);
        }

        [Fact]
        public async Task TheCompleteDialogTakesALightCamerasSettingsChecksTheEnteredDatabaseAndGivesBackBoth()
        {
            _host.Setup(h => h.GetAdditionalInfoFromServer(It.IsAny<CheckRemoteDbConnCommand>())).Returns(true);
            var light = LightFaceChannelSettings.GetDefaultSettings();
            var dialog = new CompleteSettingsVm(new PluginSettings { channelSpecificSettings = light }, _host.Object, false, _system.Complete);

            dialog.IpAddress = "db.local";
            dialog.RecognizeRotatedFaces = true;

            Assert.Equal(Localization.Strings.FaceRecognitionPlugin.SettingsWindow.Success, await dialog.CheckDbConnectionAsync());
            PluginSettings settings = dialog.GetSettings();
            var channel = (CompleteFaceChannelSettings)settings.channelSpecificSettings;
            Assert.Equal((light.UnknownFaceThreshold, true, true), (channel.UnknownFaceThreshold, channel.RecognizeCoveredFaces, channel.RecognizeRotatedFaces));
            Assert.Equal("db.local", ((GeneralSettings)settings.generalSettings).IpAddress);
            _host.Verify(h => h.GetAdditionalInfoFromServer(It.Is<CheckRemoteDbConnCommand>(c => c != null)));
        }

        [Fact]
        public void AWorkTimeZoneIsInvalidUntilItHasAnEntryAndAnExitCameraOfTheAnalyst()
        {
            var zones = new WorkTimeTrackingZonesSettingsVm(null, _system.Root, ClientFaceUtils.CompleteAnalystId);
            zones.AddWorkTimeZoneCommand.Execute(null);
            WorkTimeTrackingZoneEditorVm zone = zones.WorkTimeZones.Single();

            Assert.True(zones.AreAnyZoneInvalid);
            WorkTimeTrackingZoneEditorVm.ZoneCamera camera = zone.Cameras.Single();
            camera.IsEntry = true;
            Assert.True(zones.AreAnyZoneInvalid);
            camera.IsExit = true;

            Assert.False(zones.AreAnyZoneInvalid);
            WorkTimeZone saved = zones.GetWorkTimeZones().Single();
            Assert.Equal(new[] { _system.Complete }, saved.InCameraIds);
            Assert.Equal(new[] { _system.Complete }, saved.OutCameraIds);
        }

        [Fact]
        public async Task TheScheduledReportListsTheCheckedGroupsOfTheDatabase()
        {
            var staff = _system.AddGroup("Staff");
            _system.AddGroup("Guests");
            var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.CompleteAnalystId, _system.ToolSet, Guid.Empty);
            var cache = new FaceDatabaseClientCache(provider.FaceDatabaseDescription);
            await cache.InitializeAsync(provider);
            var context = new Mock<IFaceContext>();
            context.Setup(c => c.DatabaseCache).Returns(cache);
            var editor = new ScheduledReportSettingsEditorVm();

            await editor.InitializeAsync(context.Object, new FaceRecognitionScheduledReportSettings { GroupIds = { staff.Id } });
            editor.Groups.Single(g => g.Name == "Guests").IsSelected = true;

            Assert.Equal(2, editor.GetReportSettings().GroupIds.Count);
            Assert.Equal(new[] { ScheduledReportType.Csv, ScheduledReportType.Xlsx }, new FaceScheduledReportCapability().AvailableReportTypes);
        }

        /// <summary>A face photo is cut from the archive frame of the event's time; a frame more than 2 s away is no photo of it.</summary>
        [Fact]
        public async Task AFacePhotoIsCutFromTheNearestArchiveFrameOfTheEventsTime()
        {
            var time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var pixels = new byte[40 * 3 * 20];
            for (int y = 0; y < 20; y++)
            {
                for (int x = 0; x < 40; x++)
                {
                    pixels[y * 120 + x * 3] = (byte)x;
                    pixels[y * 120 + x * 3 + 1] = (byte)y;
                }
            }

            var frameTime = time.AddSeconds(1);
            var archive = new Mock<IArchiveEventsReader>();
            archive.Setup(a => a.FindNearestVideoFrameAsync(_system.Complete, time, ArchiveFrameSearchDirection.Forward))
                .Returns(() => Task.FromResult(new ArchiveFoundVideoFrame(frameTime, 40, 20, pixels, 120)));
            var toolSet = new Mock<IPluginClientToolSet>();
            toolSet.Setup(t => t.ArchiveEventsReader).Returns(archive.Object);

            ImageData face = await CroppedPhotoDownloader.Instance.FindCroppedPhotoAsync(toolSet.Object, _system.Complete, time, new NormalizedRect(0.25, 0.5, 0.5, 0.25), CancellationToken.None);
            frameTime = time.AddSeconds(3);
            ImageData late = await CroppedPhotoDownloader.Instance.FindCroppedPhotoAsync(toolSet.Object, _system.Complete, time, new NormalizedRect(0, 0, 1, 1), CancellationToken.None);

            Assert.Equal((20, 5), (face.Width, face.Height));
            Assert.Equal(new byte[] { 10, 10 }, new[] { face.Data[0], face.Data[1] });
            Assert.Equal(new byte[] { 29, 14 }, new[] { face.Data[4 * face.Stride + 19 * 3], face.Data[4 * face.Stride + 19 * 3 + 1] });
            Assert.Null(late);
        }

        /// <summary>A request cancelled while the four download slots are busy does not keep the older requests waiting.</summary>
        [Fact]
        public async Task ACancelledPhotoRequestLetsTheOlderOnesThrough()
        {
            var time = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var busy = new TaskCompletionSource<ArchiveFoundVideoFrame>();
            var archive = new Mock<IArchiveEventsReader>();
            archive.Setup(a => a.FindNearestVideoFrameAsync(_system.Light, time, ArchiveFrameSearchDirection.Forward)).Returns(busy.Task);
            archive.Setup(a => a.FindNearestVideoFrameAsync(_system.Complete, time, ArchiveFrameSearchDirection.Forward))
                .Returns(Task.FromResult(new ArchiveFoundVideoFrame(time, 4, 4, new byte[48], 12)));
            var toolSet = Mock.Of<IPluginClientToolSet>(t => t.ArchiveEventsReader == archive.Object);
            var rect = new NormalizedRect(0, 0, 1, 1);
            var slots = Enumerable.Range(0, 4).Select(i => CroppedPhotoDownloader.Instance.FindCroppedPhotoAsync(toolSet, _system.Light, time, rect, CancellationToken.None)).ToList();
            Task<ImageData> older = CroppedPhotoDownloader.Instance.FindCroppedPhotoAsync(toolSet, _system.Complete, time, rect, CancellationToken.None);
            var cancel = new CancellationTokenSource();
            Task<ImageData> cancelled = CroppedPhotoDownloader.Instance.FindCroppedPhotoAsync(toolSet, _system.Complete, time, rect, cancel.Token);

            cancel.Cancel();
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => cancelled);
            busy.SetResult(new ArchiveFoundVideoFrame(null, 0, 0, null, 0));
            await Task.WhenAll(slots);

            Assert.Same(older, await Task.WhenAny(older, Task.Delay(5000)));
            Assert.Equal(4, (await older).Width);
        }

        /// <summary>Newest first, a full page of faces that the temperature filter drops is followed by the page up to its oldest face.</summary>
        [Fact]
        public void ADescendingFaceReportGoesOnFromTheOldestFaceOfAFilteredPage()
        {
            var start = new DateTime(2024, 5, 6, 7, 0, 0, DateTimeKind.Utc);
            var faces = Enumerable.Range(0, 30).Select(i => new ArchiveEvent(FaceServerTests.Face(start.AddMinutes(i), Guid.NewGuid(), FaceGender.Male, 30, FaceEmotion.Neutral, null), _system.Complete, EventCategories.Simple)).ToList();
            var requests = new List<DateTime?>();
            var archive = new Mock<IArchiveEventsReader>();
            archive.Setup(a => a.RequestEventsAsync(It.IsAny<SpecialEventsSearchParams>())).Returns((SpecialEventsSearchParams search) =>
            {
                requests.Add(search.EndTime);
                var page = faces.Where(face => requests.Count < 4 && (search.EndTime == null || face.RawEvent.EventTime <= search.EndTime))
                    .OrderByDescending(face => face.RawEvent.EventTime).Take(search.MaxEventsCount).ToArray<IArchiveEvent>();
                return Task.FromResult(new FindSpecialEventsResult(page));
            });
            var toolSet = new Mock<IPluginClientToolSet> { DefaultValue = DefaultValue.Mock };
            toolSet.Setup(t => t.ArchiveEventsReader).Returns(archive.Object);
            var provider = new Report.FaceReportArchiveProvider(Mock.Of<IFaceContext>(c => c.PluginToolSet == toolSet.Object), toolSet.Object, true);
            provider.SetParams(new Report.FaceReportSearchOptions(new UnifiedLogEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { _system.Complete }),
                null, null, null, null, null, null, false), new RawQueryOptions(), new Report.FaceReportFilterParameters { AlarmTemperatureDegreesCelsius = 37 }), null);
            var ended = new ManualResetEventSlim();
            provider.EndOfItems += status => ended.Set();

            ((IScrollableListViewArchiveProvider)provider).GetArchiveItemsSortByDesc(null, 25);

            Assert.True(ended.Wait(10000));
            Assert.Equal(new DateTime?[] { null, start.AddMinutes(5) }, requests);
        }
    }
}
