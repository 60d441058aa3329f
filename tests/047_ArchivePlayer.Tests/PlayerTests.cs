using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ArchiveChannel;
using ArchiveChannelSDK;
using ArchivePlayer;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Gui.Exporting;
using Gardalor.GUI;
using Gardalor.GUI.Common.ClientConfig;
using Gardalor.GUI.Security.DigitalSignature;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;
using GUISDK;
using GUISDK.GuiEngine;
using SelvoTra;
using Xunit;
using ArchiveTypes = Gardalor.NewArchive.ArchiveTypes;
using MediaTypes = Gardalor.NewArchive.MediaTypes;

namespace ArchivePlayerTests
{
    /// <summary>
    /// The archive player's start and its jobs on archive folders made for the test: the old format as
    /// 003's disk archive writes it, the new format as its recordings are laid out. MainWindow (WPF)
    /// can't be loaded under Mono: the tests open the folders with the calls MainWindow makes.
    /// </summary>
    public class PlayerTests
    {
        private static readonly Guid Gate = new Guid("3d5a2c71-8e4f-4b19-a6d0-5c7e9f1b2a48");
        private static readonly Guid Yard = new Guid("c2b7e913-4a6d-4f58-9e01-7d3a5b8c6f24");
        private static readonly DateTime Noon = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);

        private class Probe : IApplicationConstructor
        {
            public IServiceLocator Locator;

            public void Construct(IServiceLocator serviceLocator) => Locator = serviceLocator;

            public void Run(IApplicationTerminator appTerminator)
            {
            }

            public void Release()
            {
            }
        }

        /// <summary>The player's receiver factory (LocalArchiveFramesReceiverFabric) over the archive the test opened.</summary>
        private class Receivers : ArchiveFramesReceiverFactory
        {
            private readonly LocalArchive _archive;

            public Receivers(LocalArchive archive) => _archive = archive;

            public ArchiveFramesReceiverBase GetFramesReceiver(ArchiveFramesReceiverParams receiverParams, FramesDistributor framesDistributor, int maxBufferedVideoFrames,
                User user = null, ServerUrls forceServerUrls = null)
            {
                return new LocalArchFramesReceiver(receiverParams, framesDistributor, maxBufferedVideoFrames, new ArchiveChannelPlayer(_archive), ArchiveChannelType.Main);
            }

            public IFragmentsReceiver CreateFragmentsReceiver(AuthInfo authInfo) => throw new NotImplementedException();
        }

        private static string NewFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>An archive drive folder recorded by 003's disk archive: the channel's video frames, one a second from the time.</summary>
        private static void Record(string folder, Guid channel, string name, DateTime from, IList<byte[]> frames)
        {
            var config = new ArchiveConfig(string.Empty, Guid.NewGuid());
            var driveConfig = new ArchiveLogicDriveConfig(Path.Combine(folder, "ArchiveLogicDrive.xml"), Guid.NewGuid(), Guid.Empty, folder) { ArchiveId = config.ArchiveId };
            driveConfig.Serialize();
            var archive = new ArchiveDriveSource(config);
            Assert.True(archive.AddLogicDrive(driveConfig, 0, 0, false, true, false));
            for (int i = 0; i < frames.Count; i++)
            {
                Assert.True(archive.WriteFrame(channel, name, new RawFrameWrapper(FrameTypes.Video, from.AddSeconds(i), frames[i])));
            }
            archive.Stop(5000);
        }

        /// <summary>A recording of the new format in the drive's "media" folder: the channel's video frames, one a second from the time.</summary>
        private static void RecordNewFormat(string folder, Guid channel, DateTime from, int frames)
        {
            var storage = new ArchiveFileStorage(new StorageDriveInfo(Path.Combine(folder, "media")), new ExternalArchiveOccupiedSpace(), new ArchiveDriveService(), 3);
            var key = new ArchiveFolderKey(ArchiveTypes.Main, MediaTypes.Video, channel, 2);
            var item = new ArchiveItem(key, Guid.NewGuid(), Guid.NewGuid());
            IntPtr handle = NativeFileHeader.Open(item, 1, new FileStructInfo(Guid.Empty, item.ArchiveFolderId, 0, 0, key, new FileMetric(1)));
            using (IArchiveStream stream = storage.GetStreamToWrite(item, 0, false))
            {
                byte[] header = NativeFileHeader.FromHandle(handle).ToByteArray();
                stream.Write(header, 0, header.Length);
                for (int i = 0; i < frames; i++)
                {
                    byte[] frame = FrameMessageCodec.Serialize(new RawFrameWrapper(FrameTypes.Video, from.AddSeconds(i), new byte[] { (byte)(100 + i) }), Guid.Empty);
                    stream.Write(BitConverter.GetBytes(frame.Length), 0, 4);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            NativeFileHeader.Close(handle);
        }

        /// <summary>
        /// Opens the archive folders as MainWindow does (LoadOldArchive, then LoadNewArchive): each archive
        /// file of a "files" folder by its header, its channels and drive; then the drives whose folder holds
        /// "media", with the max-hole rule of the archive configuration.
        /// </summary>
        private static LocalArchive Open(ArchiveConfig archiveConfig, params string[] folders)
        {
            var archive = new LocalArchive(archiveConfig, false, ArchiveContext.GetInstance().GetSettings(), new FrameDecodingService(), new VirtualCommonConfigReader());
            archive.AddRing(LocalArchive.DefaultRingId, false);
            foreach (string filePath in folders.Select(folder => Path.Combine(folder, "files")).Where(Directory.Exists).SelectMany(Directory.GetFiles).Where(path => Path.GetExtension(path) == string.Empty))
            {
                Guid fileId;
                long? fileSize;
                ArchiveFileHeader header;
                Assert.True(FileArchive.TryReadFileHeader(filePath, out fileId, out fileSize, out header));
                foreach (ArchiveFileHeaderItem item in header.Items)
                {
                    archive.Index.AddChannel(item.SrcId, item.ChName, item.ArchiveChannelType);
                }
                if (!archive.Index.ContainsLogicDrive(header.LogicDriveId))
                {
                    string driveConfigPath = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(filePath)), "ArchiveLogicDrive.xml");
                    ArchiveLogicDriveConfig driveConfig = ArchiveLogicDriveConfig.Deserialize(driveConfigPath, driveConfigPath);
                    driveConfig.RingId = LocalArchive.DefaultRingId;
                    archive.AddLogicDrive(driveConfig, 0L, 0L, false, true, false);
                }
                if (!archive.Index.ContainsFile(LocalArchive.DefaultRingId, fileId))
                {
                    archive.AddFile(Path.GetFileName(filePath), fileId, LocalArchive.DefaultRingId, header.LogicDriveId, false, false, null, null);
                }
                archive.Index.GetFile(fileId).Header = header;
            }
            string root = Path.GetPathRoot(Path.GetTempPath());
            List<ArchiveDriveSettings> drives = folders.Where(folder => Directory.Exists(Path.Combine(folder, "media")))
                .Select(folder => new ArchiveDriveSettings { DriveName = root, Path = folder.Substring(root.Length), EnableArchiveOnDrive = true }).ToList();
            archive.InitializeNewArchive(archiveConfig, drives, new ArchivePlayerMaxHoleResolver(archiveConfig), 16777216L, true, true);
            foreach (NewArchiveChannel channel in archive.GetNewArchive().GetChannels())
            {
                archive.Index.AddChannel(channel.SrcId, archive.GetNewArchiveChannelNames()[channel.SrcId], (ArchiveChannelType)(int)channel.ArchiveType);
            }
            archive.Index.Refresh();
            return archive;
        }

        [Fact]
        public void ThePlayersModulesGiveEveryServiceItsConstructorTakes()
        {
            var probe = new Probe();
            var host = AppHostFactory.Create<SelvoTraModule>(probe, new CommandLineArgs2(new string[0], true));
            host.Start();

            foreach (Type service in new[] { typeof(IFrameDecodingService), typeof(IArchiveIntervalsProvider), typeof(IChannelsConfigReader), typeof(IMultiServerConfigReader),
                typeof(IDecodedVideoProviderCreator), typeof(IUserInteractiveService), typeof(ITimeZoneSettingsProvider), typeof(IWindowPresenter), typeof(IDigitalSignatureService),
                typeof(IArchiveExportService), typeof(IFrameRepository), typeof(ILogWriter), typeof(IGlobalRenderService), typeof(ICellConfigsProvider) })
            {
                Assert.True(probe.Locator.GetService(service) != null, service.Name);
            }
            Assert.IsType<LocalArchiveFramesReceiverFabric>(probe.Locator.Resolve<ArchiveFramesReceiverFactory>());
            Assert.Same(probe.Locator.Resolve<ICommonConfigReader>().GetCommonConfig(), probe.Locator.Resolve<IClientConfigsProvider>().CommonConfig);
            host.Shutdown("test");
        }

        [Fact]
        public void AnOldArchiveFolderMovedElsewhereListsItsChannelsAndPlaysAChannelFromATime()
        {
            string recorded = NewFolder("recorded");
            Record(recorded, Gate, "Gate", Noon, Enumerable.Range(0, 6).Select(i => new[] { (byte)i }).ToList());
            string moved = NewFolder("moved");
            Directory.Delete(moved);
            Directory.Move(recorded, moved);

            LocalArchive archive = Open(new ArchiveConfig(string.Empty, Guid.NewGuid()), moved);

            Assert.Equal(new[] { Gate }, archive.Index.GetChannels(ArchiveChannelType.Main));
            Assert.Equal("Gate", archive.Index.GetChannelName(Gate));
            Assert.Equal(Noon, archive.Index.GetFirstFrameDateTime(LocalArchive.DefaultRingId, Gate, FrameTypes.Video));
            Assert.Equal(Noon.AddSeconds(5), archive.Index.GetLastFrameDateTime(Gate, FrameTypes.Video));
            Assert.NotNull(archive.Index.FindFile(LocalArchive.DefaultRingId, Gate, Noon.AddSeconds(2), true, FrameTypes.Video));
            List<RawFrameWrapper> played = new ArchiveEditor(new Receivers(archive), null, null, null).ReadFrames(Gate, Noon.AddSeconds(2), Noon.AddSeconds(4), false);
            Assert.Equal(new byte[] { 2, 3, 4 }, played.Select(frame => frame.Data[0]).ToArray());
            Assert.False(archive.WriteFrame(Gate, "Gate", new RawFrameWrapper(FrameTypes.Video, Noon.AddSeconds(9), new byte[1])));
        }

        [Fact]
        public void ANewFormatChannelStartsAfterAGapLongerThanTheArchivesMaxHoleAndPlaysWithTheOldFormatInTimeOrder()
        {
            string folder = NewFolder("new-format");
            RecordNewFormat(folder, Yard, Noon.AddDays(-3), 2);
            RecordNewFormat(folder, Yard, Noon.AddSeconds(10), 3);
            Record(folder, Yard, "Yard", Noon, new List<byte[]> { new byte[] { 1 }, new byte[] { 2 } });
            var archiveConfig = new ArchiveConfig(string.Empty, Guid.NewGuid());

            LocalArchive archive = Open(archiveConfig, folder);

            NewArchiveChannel channel = archive.GetNewArchive().GetChannels().Single();
            Assert.Equal(new { Id = Yard, Type = ArchiveTypes.Main, Name = "Yard" }, new { Id = channel.SrcId, Type = channel.ArchiveType, Name = archive.GetNewArchiveChannelNames()[Yard] });
            Assert.Equal(Noon.AddSeconds(10), archive.GetNewArchive().GetStartTime(Yard, ArchiveTypes.Main, MediaTypes.Video));
            archiveConfig.ArchiveMaxHoleSizeForDeepnessCalculationInDays = 5;
            Assert.Equal(Noon.AddDays(-3), archive.GetNewArchive().GetStartTime(Yard, ArchiveTypes.Main, MediaTypes.Video));
            Assert.Equal(Noon.AddSeconds(12), archive.GetNewArchive().GetFinishTime());
            Assert.Equal(new byte[] { 1, 2, 100, 101, 102 }, archive.ReadFrames(Yard, ArchiveChannelType.Main, Noon, false).Select(frame => frame.Data[0]).ToArray());
            Assert.Empty(archive.ReadFrames(Yard, ArchiveChannelType.Reserve, Noon, false));
        }

        [Fact]
        public void AChannelIsExportedFromATimeOnToAnAviFile()
        {
            string folder = NewFolder("export");
            Record(folder, Gate, "Gate", Noon, ArchiveDrives.MakeJpegFrames(5));
            LocalArchive archive = Open(new ArchiveConfig(string.Empty, Guid.NewGuid()), folder);
            var export = new ArchiveExportService(new Receivers(archive), null, null, new FrameDecodingService(), null, new UserInteractiveService());
            string avi = Path.Combine(folder, "gate.avi");

            string result = export.ExportToFile(Gate, Noon.AddSeconds(1), DateBounds.MaxValue, avi);

            byte[] video = File.ReadAllBytes(avi);
            Assert.Equal("RIFF", Encoding.ASCII.GetString(video, 0, 4));
            Assert.Equal("AVI ", Encoding.ASCII.GetString(video, 8, 4));
            Assert.Equal(4, ArchiveDrives.CountVideoFrames(video));
            Assert.Equal("4 frames exported", result);
        }

        [Fact]
        public void ABackupCopiesTheChannelsIntervalIntoAFolderThePlayerOpensAgain()
        {
            string folder = NewFolder("source");
            Record(folder, Gate, "Gate", Noon, Enumerable.Range(0, 6).Select(i => new[] { (byte)i }).ToList());
            LocalArchive archive = Open(new ArchiveConfig(string.Empty, Guid.NewGuid()), folder);
            string target = Path.Combine(NewFolder("backup"), "copy");

            Assert.Equal(3, ArchiveBackup.Run(archive, archive.Index.GetChannels(), Noon.AddSeconds(1), Noon.AddSeconds(3), target));

            LocalArchive copy = Open(new ArchiveConfig(string.Empty, Guid.NewGuid()), target);
            Assert.Equal("Gate", copy.Index.GetChannelName(Gate));
            Assert.Equal(new byte[] { 1, 2, 3 }, copy.ReadFrames(Gate, ArchiveChannelType.Main, DateBounds.MinValue, true).Select(frame => frame.Data[0]).ToArray());
        }
    }
}
