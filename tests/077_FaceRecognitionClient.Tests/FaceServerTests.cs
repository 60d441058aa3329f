using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ExternalSystemDataSync.Rest.JsonObjects;
using FaceRecognition.Client.Common;
using FaceRecognition.Commands;
using FaceRecognition.Common;
using FaceRecognition.Events;
using FaceRecognition.Server.Engine;
using FaceRecognition.Server.Rest;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.WebSockets;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;
using Server.Tests;
using Xunit;

namespace FaceRecognition.Client.Tests
{

    /// <summary>
    /// The server as its Main starts it, with the face database and its REST API and this assembly's licence reader, the
    /// face plug-in (FaceRecognition.Server with 040) in its Plugins folder, the user admin/pw and one channel ("Entrance")
    /// bound to it with the analyst attached; and the face client's tool set on that channel, signed in as admin.
    /// </summary>
    internal sealed class FaceServer : IDisposable, IRtChannelsProvider
    {
        public static readonly Guid ChannelId = new Guid("33333333-2222-3333-4444-555555555555");

        private readonly TestServer _server;
        private readonly RealTimeCameraChannel _channel;

        public FaceServer(Guid analystId)
        {
            _server = new TestServer(new[] { typeof(FacesRestResourcesResolver).Assembly, typeof(ClientApiHandler).Assembly, typeof(FaceServer).Assembly });
            var config = new CommonConfig { SuperUser = "system", SuperPass = "secret" };
            config.Users.Add(new User { Name = "admin", PassHash = MD5Helper.MD5HashWithCheckEmpty("pw"), Group = new UserGroup { Id = Guid.NewGuid(), CanConfigure = true } });
            var channel = new SecChannel { Id = ChannelId, Name = "Entrance" };
            channel.AttachedAnalysts.Add(analystId);
            config.ChannelsConfig.RootSecObject.channels.Add(channel);
            var server = new SecServer { Id = GlobalSettings.GetServerId(), Name = "This server", Ip = _server.Settings.Address, Port = _server.Settings.Port };
            config.Servers.Add(server);
            config.ChannelsBindings[ChannelId] = new ChannelBindings { ServerId = server.Id };
            _server.StoreConfig(config);
            FaceDatabaseSetup.WriteFirebirdAccount(_server.DataFolder);
            foreach (string file in new[] { "FaceRecognition.Server.dll", "040_FaceRecognition.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_server.Settings.PluginsFolder, file));
            }
            _server.Start();

            _channel = new RealTimeCameraChannel(ChannelId, null) { ServerUrls = new ServerUrls(_server.Url) };
            _channel.CommandProcessor = new ServerCommandProcessor(_channel);
            ToolSet = new PluginClientToolSet(null, null, _server.Host.ServiceLocator.GetService<ICommonConfigReader>(), this, null);
            AuthInfo.SetCurrent(AuthInfo.CreateFromStrings("admin", "pw"));
        }

        public PluginClientToolSet ToolSet { get; }

        /// <summary>Raises a face event on the channel, as the server's analysis does (the event archive keeps it).</summary>
        public void RaiseFace(FaceDetectedNotifyEvent face)
        {
            _server.Host.ServiceLocator.GetService<CoreEventsDistributor>().DistributeCoreEvent(
                CoreEvent.CreateChannelEvent(ChannelId, face, InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.Simple));
        }

        /// <summary>Sends the JPEG picture as a frame of the channel over the web socket API, as a server sends its channels' frames.</summary>
        public void SendFrame(byte[] jpeg, DateTime time)
        {
            using (var connection = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls(_server.Url), AuthInfo.CreateFromStrings("admin", "pw")), new ServersUrlAvailabilityMonitor()))
            {
                connection.StartAsync().Wait();
                connection.SendBytesAsync(FrameMessageCodec.Serialize(new RawFrameWrapper(Gardalor.Archiving.FrameTypes.Video, time, jpeg), ChannelId)).Wait();
                connection.StopAsync().Wait();
            }
        }

        public T GetApi<T>(string pathAndQuery)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:pw")));
                return JsonConvert.DeserializeObject<T>(client.GetStringAsync(_server.Url + pathAndQuery).Result);
            }
        }

        public RealTimeCameraChannel GetRealTimeCameraChannel(Guid channelId)
        {
            return channelId == ChannelId ? _channel : null;
        }

        public IEnumerable<RealTimeCameraChannel> GetAllRealTimeCameraChannels()
        {
            return new[] { _channel };
        }

        public void Dispose()
        {
            AuthInfo.SetCurrent(null);
            _server.Dispose();
        }
    }

    public class FaceServerTests
    {
        private static readonly byte[] Anna = FaceDatabaseSetup.Photo(Color.White, Color.SaddleBrown, 30, 40);
        private static readonly byte[] AnnaAgain = FaceDatabaseSetup.Photo(Color.White, Color.SaddleBrown, 34, 44);
        private static readonly byte[] Bob = FaceDatabaseSetup.Photo(Color.Navy, Color.Yellow, 50, 10);

        [Fact]
        public async Task TheFaceDatabaseEditorsCommandsAreAnsweredByTheChannelsFaceAnalystOnTheServer()
        {
            using (var server = new FaceServer(ClientFaceUtils.CompleteAnalystId))
            {
                var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.CompleteAnalystId, server.ToolSet, Guid.Empty);
                var staff = new FaceGroup(Guid.NewGuid(), "", "Staff", unchecked((int)0xFF00AA00), false, "");
                await provider.AddGroupsAsync(new List<FaceGroup> { staff });
                FaceData face = (await provider.GetFaceDataAsync(new FacePattern { Photo = new ImageCompressed24Bit { Data = Anna } })).FaceData;
                var pattern = new FacePattern { Photo = new ImageCompressed24Bit { Data = Anna }, FaceLeft = face.FaceLeft, FaceTop = face.FaceTop, FaceWidth = face.FaceWidth, FaceHeight = face.FaceHeight };
                var record = new FaceRecord { Id = Guid.NewGuid(), LastName = "Berg", FirstName = "Anna", Groups = { staff } };
                await provider.AddRecordAsync(record, new FacePatterns { Array = { pattern } }, new List<byte[]> { face.Index });

                FaceData again = (await provider.GetFaceDataAsync(new FacePattern { Photo = new ImageCompressed24Bit { Data = AnnaAgain } })).FaceData;
                FaceData other = (await provider.GetFaceDataAsync(new FacePattern { Photo = new ImageCompressed24Bit { Data = Bob } })).FaceData;
                Assert.Equal(new[] { record.Id }, (await provider.FindSimilarRecordsAsync(new[] { new FaceCompressedIndex(again.Index, 1) }, 80)).SimilarRecordsIds);
                Assert.Empty((await provider.FindSimilarRecordsAsync(new[] { new FaceCompressedIndex(other.Index, 1) }, 80)).SimilarRecordsIds);
                Assert.Null((await provider.GetFaceDataAsync(new FacePattern { Photo = new ImageCompressed24Bit { Data = new byte[] { 1, 2, 3 } } })).FaceData);

                await provider.UpdateGroupsAsync(new List<FaceGroup> { new FaceGroup(staff.Id, "", "Employees", staff.Color, true, "") });
                record.LastName = "Smith";
                await provider.UpdateRecordAsync(record, new FacePatterns { Array = { pattern } }, new List<byte[]> { face.Index });
                FaceRecord stored = (await provider.GetRecordsAsync())[record.Id];
                Assert.Equal(("Smith", "Employees", true), (stored.LastName, stored.Groups.Single().Name, stored.Groups.Single().IsAlarm));
                Assert.Equal(face.Index, (await provider.GetFacePatternsAsync(new List<Guid> { record.Id }))[record.Id].Array.Single().BinaryIndex.Bytes);
                Assert.Equal(Anna, (await provider.GetPortraitsAsync(new List<Guid> { record.Id }))[record.Id].Data);
                Assert.Equal(new[] { true }, (await provider.GetFaceStatusesAsync())[record.Id]);
                Assert.False(await provider.NeedUpdateIndices());
                Assert.Equal("Smith", server.GetApi<FacesPortion>("/api/faces?module=complete").Faces.Single().SecondName);

                await provider.RemoveRecordsAsync(new List<Guid> { record.Id });
                await provider.RemoveGroupsAsync(new List<Guid> { staff.Id });
                Assert.Empty(await provider.GetRecordsAsync());
                Assert.Empty(await provider.GetGroupsAsync());
                await Assert.ThrowsAsync<FaceCommandProcessingException>(() => provider.UpdateRecordAsync(record, new FacePatterns(), new List<byte[]>()));
            }
        }

        [Fact]
        public void TheVisitorsReportAndTheSearchByAFaceReadTheFaceEventsOfTheServersArchive()
        {
            using (var server = new FaceServer(ClientFaceUtils.VisitorStatisticsId))
            {
                DateTime start = new DateTime(2024, 5, 6, 9, 0, 0, DateTimeKind.Utc);
                Guid anna = Guid.NewGuid(), bob = Guid.NewGuid();
                byte[] annasIndex = FaceEngine.FindFace(Anna).Index;
                server.RaiseFace(Face(start.AddMinutes(10), anna, FaceGender.Female, 25, FaceEmotion.Happiness, annasIndex));
                server.RaiseFace(Face(start.AddMinutes(70), anna, FaceGender.Female, 25, FaceEmotion.Happiness, FaceEngine.FindFace(AnnaAgain).Index));
                server.RaiseFace(Face(start.AddMinutes(80), bob, FaceGender.Male, 50, FaceEmotion.Neutral, FaceEngine.FindFace(Bob).Index));
                server.RaiseFace(Face(start.AddHours(5), bob, FaceGender.Male, 50, FaceEmotion.Neutral, null));

                var ages = Enum.GetValues(typeof(SelectedAgeRangeUpperValue)).Cast<SelectedAgeRangeUpperValue>().Where(age => age != SelectedAgeRangeUpperValue.None).ToDictionary(age => age, age => true);
                var channels = new List<Guid> { FaceServer.ChannelId };
                var reportId = Guid.NewGuid();
                Func<SelectedGender, BuildVisitorReportCommandResult> report = gender => (BuildVisitorReportCommandResult)server.ToolSet.SendChannelsCommand(ClientFaceUtils.VisitorStatisticsId, channels,
                    new BuildVisitorReportCommand(start, start.AddHours(3), channels, SelectedTimeStep.Hours, ages, gender, SelectedEmotion.Positive | SelectedEmotion.Neutral | SelectedEmotion.Negative,
                        new List<FaceGroup>(), reportId))[FaceServer.ChannelId];
                Assert.True(SpinWait.SpinUntil(() => report(SelectedGender.Both).VisitorsCounts.Sum() == 3, 10000), "the face events in the archive");

                BuildVisitorReportCommandResult all = report(SelectedGender.Both);
                Assert.Equal((reportId, false), (all.ReporId, all.IsReportBuildingExecuting));
                Assert.Equal(new[] { 1, 2, 0 }, all.VisitorsCounts);
                Assert.Equal(new[] { 1, 1, 0 }, all.UniqueVisitorsCounts);
                Assert.Equal((2, 1), (all.GenderCounts[FaceGender.Female], all.GenderCounts[FaceGender.Male]));
                Assert.Equal((1, 1), (all.UniqueAgeCounts[SelectedAgeRangeUpperValue.Adult], all.UniqueAgeCounts[SelectedAgeRangeUpperValue.Senior]));
                Assert.Equal((2, 1), (all.EmotionCounts[SelectedEmotion.Positive], all.EmotionCounts[SelectedEmotion.Neutral]));
                Assert.Equal(new[] { 1, 1, 0 }, report(SelectedGender.Female).VisitorsCounts);

                // Newest first, one at a time: Anna's later visit, then (in the interval left) her first; never Bob.
                var byFace = (FindFaceCommandResult)server.ToolSet.SendChannelsCommand(ClientFaceUtils.VisitorStatisticsId, channels,
                    new FindFaceCommand(annasIndex, 1, start, start.AddHours(6), true, channels, 80))[FaceServer.ChannelId];
                Assert.Equal(start.AddMinutes(70), byFace.Faces.Single().RawEvent.EventTime);
                Assert.True(byFace.AreEventsLeft);
                var rest = (FindFaceCommandResult)server.ToolSet.SendChannelsCommand(ClientFaceUtils.VisitorStatisticsId, channels,
                    new FindFaceCommand(annasIndex, 1, byFace.LastIntervalStartUtc, byFace.LastIntervalEndUtc, true, channels, 80))[FaceServer.ChannelId];
                Assert.Equal(new[] { start.AddMinutes(10) }, rest.Faces.Select(found => found.RawEvent.EventTime));
                Assert.False(rest.AreEventsLeft);
            }
        }

        [Fact]
        public async Task FacesOnTheChannelsFramesRaiseFaceEventsOfThePersonOfTheDatabaseOrOfAnUnknownFace()
        {
            using (var server = new FaceServer(ClientFaceUtils.LightAnalystId))
            {
                var provider = new FaceDatabaseRemoteProvider(ClientFaceUtils.LightAnalystId, server.ToolSet, Guid.Empty);
                var staff = new FaceGroup(Guid.NewGuid(), "", "Staff", unchecked((int)0xFF00AA00), false, "");
                await provider.AddGroupsAsync(new List<FaceGroup> { staff });
                FaceData face = FaceEngine.FindFace(Anna);
                var record = new FaceRecord { Id = Guid.NewGuid(), LastName = "Berg", FirstName = "Anna", Groups = { staff } };
                await provider.AddRecordAsync(record, new FacePatterns { Array = { new FacePattern { Photo = new ImageCompressed24Bit { Data = Anna } } } }, new List<byte[]> { face.Index });

                DateTime start = DateTime.UtcNow.AddMinutes(-1);
                server.SendFrame(AnnaAgain, start);
                server.SendFrame(Bob, start.AddSeconds(1));

                // The channel's face events in the archive, oldest first, as the face search reads them (any face: threshold 0).
                var channels = new List<Guid> { FaceServer.ChannelId };
                Func<FaceDetectedNotifyEvent[]> events = () => ((FindFaceCommandResult)server.ToolSet.SendChannelsCommand(ClientFaceUtils.LightAnalystId, channels,
                    new FindFaceCommand(null, 0, start, start.AddMinutes(1), false, channels, 0))[FaceServer.ChannelId]).Faces.Select(found => (FaceDetectedNotifyEvent)found.RawEvent).ToArray();
                Assert.True(SpinWait.SpinUntil(() => events().Length == 2, 20000), "two face events in the archive");

                FaceDetectedNotifyEvent[] raised = events();
                Assert.Equal((true, record.Id, "Berg", "Anna", "Staff"), (raised[0].IsIdentified, raised[0].FaceId, raised[0].LastName, raised[0].FirstName, raised[0].Groups));
                FaceData seen = FaceEngine.FindFace(AnnaAgain);
                Assert.Equal((seen.FaceLeft, seen.FaceTop, seen.FaceWidth), (raised[0].FaceLeft, raised[0].FaceTop, raised[0].FaceWidth));
                Assert.InRange(FaceEngine.GetSimilarity(raised[0].BinaryIndex, face.Index), 0.8, 1);
                Assert.Equal((false, Guid.Empty, ""), (raised[1].IsIdentified, raised[1].FaceId, raised[1].FirstName));
            }
        }

        internal static FaceDetectedNotifyEvent Face(DateTime time, Guid faceId, FaceGender gender, int age, FaceEmotion emotion, byte[] index)
        {
            return new FaceDetectedNotifyEvent(time, faceId, null, true, "", "", "", "", "", new System.Windows.Rect(0.25, 0.25, 0.5, 0.5), index, 0.9, age, gender,
                null, emotion, 0.8, Guid.Empty, false, false);
        }
    }
}
