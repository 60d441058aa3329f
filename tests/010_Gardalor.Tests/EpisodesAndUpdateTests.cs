using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Gardalor;
using Gardalor.ArchiveEpisodes;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.RealTimeFrameProviding;
using Stubs.ArchiveEpisodesAgent;
using Xunit;

namespace Gardalor010.Tests
{
    public class EpisodesAndUpdateTests
    {
        [Fact]
        public void EpisodeFramesStreamsTheEpisodeTheArchiveEpisodesAgentDownloads()
        {
            string episodes = Path.Combine(Path.GetTempPath(), "episodes-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(episodes);
            using (var writer = new BinaryWriter(File.Create(Path.Combine(episodes, "42.frames"))))
            {
                for (int i = 0; i < 3; i++)
                {
                    byte[] frame = FrameMessageCodec.Serialize(new RawFrameWrapper(FrameTypes.Video, new DateTime(2024, 5, 1, 10, 0, i, DateTimeKind.Utc), new[] { (byte)i }), Guid.Empty);
                    writer.Write(frame.Length);
                    writer.Write(frame);
                }
            }
            using (var agent = new ArchiveEpisodesAgentStub(0, episodes, "archive", "archive-pw"))
            using (var server = new ServerOf010(config =>
            {
                config.ArchiveServiceSettings.IsArchiveServiceEnabled = true;
                config.ArchiveServiceSettings.ArchiveServiceUrl = "http://127.0.0.1:1/archive";
                config.ArchiveServiceSettings.Credential.Login = "archive";
                config.ArchiveServiceSettings.Credential.Password = "archive-pw";
            }))
            {
                DebugParams.Instance.DebugServicesParams.ArchiveEpisodesAgentPort = agent.Port;
                // The server's first config sync hands it its config anew, which opens the archive service's connection anew
                // (the download under way would lose it): the request waits until the server runs with its stored config.
                server.ChangeStoredConfig(config => { });
                var receiverParams = new ArchiveFramesReceiverParams(Guid.Empty, ServerOf010.ChannelId, null, null, Guid.NewGuid(),
                    true, 1, false, false, false, false, SearchTypes.GeForward, false);

                var answers = server.Send(new EpisodeFramesRequest(null, receiverParams, 100, 42, ServerOf010.Admin));

                Assert.Equal(new byte[] { 0, 1, 2 }, answers.OfType<RawFrameWrapper>().Select(frame => frame.Data[0]).ToArray());
                Assert.IsType<EndOfArchiveFrame>(answers.Last());
                Assert.Contains(agent.Commands, command => command.Contains("\"EpisodeId\":42"));
            }
        }

        [Fact]
        public void AnEpisodeUploadTheCallerCancelsEndsAsInterrupted()
        {
            using (var agent = new ArchiveEpisodesAgentStub(0, Path.GetTempPath(), "archive", "archive-pw"))
            using (var cancellation = new System.Threading.CancellationTokenSource())
            {
                DebugParams.Instance.DebugServicesParams.ArchiveEpisodesAgentPort = agent.Port;
                var connection = new ArchiveEpisodesConnectionFactory(new ServersUrlAvailabilityMonitor()).CreateConnection(new Uri("http://127.0.0.1:1/archive"),
                    new Gardalor.Config.Services.BasicAuthorizationCredentials { Login = "archive", Password = "archive-pw" });

                // The agent takes the start and the end of the (empty) episode but never reports a result.
                var upload = connection.UploadEpisodeAsync(42, new NoFrames(), cancellation.Token);
                Assert.True(NativeRequestsTests.WaitFor(() => { lock (agent.Commands) { return agent.Commands.Count >= 2; } }));
                cancellation.Cancel();

                Assert.True(upload.Wait(5000));
                Assert.Equal(ArchiveEpisodeUploadStatus.Interrupted, upload.Result);
                ((IDisposable)connection).Dispose();
            }
        }

        private class NoFrames : IArchiveFrameEnumerator
        {
            public RawFrameWrapper CurrentFrame
            {
                get { return null; }
            }

            public System.Threading.Tasks.Task<bool> MoveNextAsync()
            {
                return System.Threading.Tasks.Task.FromResult(false);
            }

            public void Dispose()
            {
            }
        }

        [Fact]
        public void AnEpisodeDownloadWhoseStartCannotBeSentEndsWithAnError()
        {
            using (var connection = new WebSocketConnection(new WebSocketServerUrls(new ServerUrls("http://127.0.0.1:1"), ServerOf010.Admin), new ServersUrlAvailabilityMonitor()))
            {
                var downloader = new ArchiveEpisodeDownloader(connection, 42, null, 0);
                downloader.StartAsync(System.Threading.CancellationToken.None).Wait();
                var status = downloader.GetDownloadStatusAsync();
                Assert.True(status.Wait(5000));
                Assert.Equal(ArchiveEpisodeDownloadStatus.UnknownError, status.Result);
            }
        }

        [Fact]
        public void InstallUpdateUnpacksThePackageStartsTheUpdaterAndEndsTheServer()
        {
            string marker = "update-marker-" + Guid.NewGuid().ToString("N") + ".txt";
            byte[] package;
            using (var zip = new MemoryStream())
            {
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(typeof(Stubs.Updater.Program).Assembly.Location, "Updater.exe");
                    using (var writer = new StreamWriter(archive.CreateEntry("New/" + marker).Open()))
                    {
                        writer.Write("new version");
                    }
                }
                package = zip.ToArray();
            }
            string installed = Path.Combine(ApplicationMode.GetMainDirectory(), marker);
            using (var server = new ServerOf010())
            {
                int half = package.Length / 2;
                var first = new InstallUpdateRequest(null, ServerOf010.Admin) { Bytes = package.Take(half).ToArray(), BytesOffset = 0, IsFirstPacket = true };
                var last = new InstallUpdateRequest(null, ServerOf010.Admin) { Bytes = package.Skip(half).ToArray(), BytesOffset = half, IsLastPacket = true };

                Assert.IsType<ServerTransferComplete>(server.Send(first).Single());
                Assert.IsType<ServerTransferComplete>(server.Send(last).Single());

                Assert.True(NativeRequestsTests.WaitFor(() => File.Exists(installed)));
                Assert.True(NativeRequestsTests.WaitFor(() => TestTerminator.Calls.Contains("0 ")));
                // A packet that does not continue the package is refused by writing nothing.
                var stray = new InstallUpdateRequest(null, ServerOf010.Admin) { Bytes = new byte[] { 1 }, BytesOffset = 5 };
                Assert.Empty(server.Send(stray));
            }
            File.Delete(installed);
        }
    }
}
