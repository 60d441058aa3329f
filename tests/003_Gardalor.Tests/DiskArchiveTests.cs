using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Server.Tests;
using Xunit;

namespace Gardalor003.Tests
{
    /// <summary>The server's archive: a drive of its settings, frames recorded to it and played back, its files and headers.</summary>
    public class DiskArchiveTests
    {
        internal static readonly Guid Channel = new Guid("6a1c3e55-0b2d-4f1e-9c8a-77d2e4f5a6b1");
        internal static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

        internal static TestServer StartServer()
        {
            var server = new TestServer(new[] { typeof(ServerArchive).Assembly, typeof(LicenseKeyReader).Assembly });
            GlobalSettings.ServerSettings = null;
            ArchiveDrives.AddDriveToServerSettings(server.DataFolder);
            return server.Start();
        }

        internal static List<RawFrameWrapper> Play(ArchiveFramesReceiverFactory factory, Guid channel, DateTime from)
        {
            var frames = new List<RawFrameWrapper>();
            var ended = new ManualResetEvent(false);
            var distributor = new FramesDistributor();
            distributor.FramesReceived += received =>
            {
                if (received.frame == null)
                {
                    ended.Set();
                    return;
                }
                frames.AddRange(received.frame.FrameWithDepends.Select(frame => new RawFrameWrapper(frame.FrameType, frame.TimeStamp, frame.Data)));
            };
            var start = new FrameLink(channel, from, null);
            ArchiveFramesReceiverBase receiver = factory.GetFramesReceiver(new ArchiveFramesReceiverParams(Guid.Empty, channel, start, null, Guid.NewGuid(),
                true, 1, false, false, false, false, SearchTypes.GeForward, false), distributor, 0);
            receiver.Start();
            Assert.True(ended.WaitOne(10000));
            return frames;
        }

        [Fact]
        public void RecordedFramesPlayBackFromTheirFilesAlsoAfterTheArchiveIsLoadedAgain()
        {
            using (TestServer server = StartServer())
            {
                var archive = server.Host.ServiceLocator.GetService<ServerArchive>();
                for (int second = 0; second < 6; second++)
                {
                    Assert.True(archive.Record(Channel, "Gate", new RawFrameWrapper(second % 2 == 0 ? FrameTypes.Video : FrameTypes.Sound, Noon.AddSeconds(second), new[] { (byte)second })));
                }

                List<RawFrameWrapper> played = Play(archive, Channel, Noon.AddSeconds(2));
                Assert.Equal(new byte[] { 2, 4 }, played.Select(frame => frame.Data[0]).ToArray());
                VideoFragment fragment = archive.GetOriginalFragments(Channel, Noon.AddSeconds(1), Noon.AddSeconds(5), 10, null).Single();
                Assert.Equal(new[] { Noon.AddSeconds(2), Noon.AddSeconds(4) }, new[] { fragment.begLink.timestmp, fragment.endLink.timestmp });

                string drive = Path.Combine(server.DataFolder, "ArchiveDrive");
                Assert.True(File.Exists(Path.Combine(drive, "ArchiveLogicDrive.xml")));
                string file = Directory.GetFiles(Path.Combine(drive, "files")).Single(path => Path.GetExtension(path) == string.Empty);
                archive.Stop();
                Assert.True(File.Exists(file + ".hdr") && File.Exists(file + ".copy.hdr"));

                var loadedAgain = new ServerArchive(server.Host.ServiceLocator.GetService<IServerSettingsCache>(), null, new CoreEventsDistributor());
                loadedAgain.Start();
                Assert.Equal(new byte[] { 0, 2, 4 }, Play(loadedAgain, Channel, Noon).Select(frame => frame.Data[0]).ToArray());
                Assert.Equal("Gate", loadedAgain.Archive.GetChannelName(Channel));
            }
        }

        [Fact]
        public void AnArchiveFileIsKnownByItsFormatIdAndItsHeaderComesFromTheCopyWhenTheSideFileIsLost()
        {
            string folder = Path.Combine(Path.GetTempPath(), "archive-file-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Guid id = Guid.NewGuid();
            var file = new FileArchive(id, id.ToString("N"), folder, 1 << 20, false) { Header = new ArchiveFileHeader(id, Guid.NewGuid()) { FilePosition = 1 << 20 } };
            Assert.True(file.WritePrefix());
            Assert.True(file.TryLock(true));
            Assert.True(file.VerifyFileHeader());
            file.TryCloseStreams(true);
            file.TryCloseFile(true);

            string path = Path.Combine(folder, id.ToString("N"));
            File.Delete(path + ".hdr");
            Guid readId;
            long? size;
            ArchiveFileHeader header;
            Assert.True(FileArchive.TryReadFileHeader(path, out readId, out size, out header));
            Assert.Equal(id, readId);

            File.WriteAllBytes(Path.Combine(folder, "other"), new byte[64]);
            Assert.False(new FileArchive(id, "other", folder, 1 << 20, false).VerifyFileHeader());
        }

        [Fact]
        public void WritePrefixReturnsFalseWhenTheFileCannotBeOpened()
        {
            string blocker = Path.GetTempFileName();
            Guid id = Guid.NewGuid();
            var file = new FileArchive(id, id.ToString("N"), blocker, 1 << 20, false) { Header = new ArchiveFileHeader(id, Guid.NewGuid()) { FilePosition = 1 << 20 } };

            Assert.False(file.WritePrefix());
        }

        [Fact]
        public void CanWriteKeepsTheAppendPointAtTheEndOfTheStoredData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "archive-file-" + Guid.NewGuid().ToString("N"));
            Guid id = Guid.NewGuid();
            var file = new FileArchive(id, id.ToString("N"), folder, 1 << 20, false) { Header = new ArchiveFileHeader(id, Guid.NewGuid()) { FilePosition = 1 << 20 } };
            Assert.True(file.WritePrefix());

            Assert.True(file.CanWrite());

            Assert.Equal(1 << 20, file.Header.FilePosition);
            file.TryCloseStreams(true);
            file.TryCloseFile(true);
        }

        [Fact]
        public void ADriveWhoseIdAnotherDriveAlreadyHasIsADuplicateAndADriveWithoutItsFileIsReported()
        {
            string folder = Path.Combine(Path.GetTempPath(), "archive-drives-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            DriveInfo drive = new ArchiveDrivesService().GetDriveInfo(folder);
            string relative = folder.Substring(drive.RootDirectory.FullName.Length).TrimStart('/', '\\');
            var config = new ArchiveConfig(string.Empty, Guid.NewGuid());
            var driveId = Guid.NewGuid();
            new ArchiveLogicDriveConfig(Path.Combine(folder, "ArchiveLogicDrive.xml"), driveId, Guid.Empty, folder) { ArchiveId = config.ArchiveId }.Serialize();
            var drives = new List<ArchiveDriveSettings>
            {
                new ArchiveDriveSettings { DriveName = drive.Name, Path = relative, DriveId = driveId },
                new ArchiveDriveSettings { DriveName = drive.Name, Path = relative, DriveId = driveId },
                new ArchiveDriveSettings { DriveName = drive.Name, Path = relative + "-missing", DriveId = Guid.NewGuid() },
            };

            ArchiveHelper.LoadLogicDrivesConfigs(new ArchiveDriveService(), drives, drives, new List<Guid>(), new List<string>(), config, Guid.Empty);

            Assert.Equal(new[] { ArchiveDriveStatus.Ok, ArchiveDriveStatus.Dublicate, ArchiveDriveStatus.NameDublicate }, drives.Select(item => item.DriveStatus).ToArray());
        }
    }
}
