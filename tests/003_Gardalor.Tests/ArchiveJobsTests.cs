using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Archive;
using FirebirdSql.Data.FirebirdClient;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using Server.Tests;
using Xunit;

namespace Gardalor003.Tests
{
    /// <summary>The archive's gap synchronisation from a remote archive, its work statistics and the track search procedures.</summary>
    public class ArchiveJobsTests
    {
        private static ArchiveDriveSource LocalArchive()
        {
            string folder = Path.Combine(Path.GetTempPath(), "archive-local-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var config = new ArchiveConfig(string.Empty, Guid.NewGuid());
            var driveConfig = new ArchiveLogicDriveConfig(Path.Combine(folder, "ArchiveLogicDrive.xml"), Guid.NewGuid(), Guid.Empty, folder) { ArchiveId = config.ArchiveId };
            driveConfig.Serialize();
            var archive = new ArchiveDriveSource(config);
            Assert.True(archive.AddLogicDrive(driveConfig, 0, 0, false, true, false));
            return archive;
        }

        [Fact]
        public void AGapOfTheLocalArchiveIsFilledWithTheRemoteArchivesFramesOfTheGap()
        {
            Guid channel = DiskArchiveTests.Channel;
            DateTime noon = DiskArchiveTests.Noon;
            using (TestServer server = DiskArchiveTests.StartServer())
            {
                var remote = server.Host.ServiceLocator.GetService<ServerArchive>();
                for (int second = 0; second < 7; second++)
                {
                    Assert.True(remote.Record(channel, "Gate", new RawFrameWrapper(FrameTypes.Video, noon.AddSeconds(second), new[] { (byte)second })));
                }
                ArchiveDriveSource local = LocalArchive();
                Assert.True(local.WriteFrame(channel, "Gate", new RawFrameWrapper(FrameTypes.Video, noon, new byte[] { 0 })));
                var target = new ChannelFrameArchive(local, channel);
                var gaps = new SyncIntervalQueue(new[] { new SyncInterval(noon.AddSeconds(1), noon.AddSeconds(4)) });

                var downloader = new ArchiveSyncDownloader(channel, gaps, target, target, new ArchiveReceiverFrameSource(remote, channel));
                Assert.True(downloader.TryStartSync());
                while (downloader.ShouldContinueSync())
                {
                    bool overloaded;
                    downloader.ProcessNextFrame(out overloaded);
                }
                Assert.True(downloader.IsDownloadCompleted);
                downloader.Stop();
                Assert.Equal(noon.AddSeconds(4), downloader.LastSyncedFrameTime);
                Assert.Equal(0, gaps.Count);
                Assert.Equal(new byte[] { 0, 1, 2, 3, 4 }, local.ReadFrames(channel, noon, false).Select(frame => frame.Data[0]).ToArray());
                Assert.False(downloader.TryStartSync());
            }
        }

        [Fact]
        public void TheStatisticsCountTheFramesTheArchiveCouldNotRecordSinceTheLastReport()
        {
            var archive = new ArchiveDriveSource(new ArchiveConfig(string.Empty, Guid.NewGuid()));
            var collector = new ArchiveStatisticsCollector(archive);
            collector.GetStatistics();

            Assert.False(archive.WriteFrame(DiskArchiveTests.Channel, "Gate", new RawFrameWrapper(FrameTypes.Video, DiskArchiveTests.Noon, new byte[1])));
            Assert.False(archive.WriteFrame(DiskArchiveTests.Channel, "Gate", new RawFrameWrapper(FrameTypes.Video, DiskArchiveTests.Noon, new byte[1])));

            ArchiveStatistics statistics = collector.GetStatistics();
            Assert.Equal(2, statistics.RecordingTimeErrors);
            Assert.Equal(2, statistics.SaveErrorFrames);
            Assert.Equal(0, collector.GetStatistics().RecordingTimeErrors);
        }

        /// <summary>
        /// The procedures read the track tables of the archive database (TRACKELEMENT, and for the indexed
        /// search TRACKMOLINK and MOTIONOBJECTS), whose schema stands in no file: the test makes them with
        /// the columns the procedures read.
        /// </summary>
        [Fact]
        public void TheTrackSearchProceduresFindTheStepsThatCrossTheLineInTheAskedDirection()
        {
            ArchiveConfig config = DatabaseBackupTests.Config();
            string folder = Path.Combine(Path.GetTempPath(), "tracks-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string connection = DatabaseBackupTests.Connection(config, Path.Combine(folder, "tracks.fdb"));
            FbConnection.CreateDatabase(connection);
            byte[] source = Guid.NewGuid().ToByteArray();
            using (var c = new FbConnection(connection))
            {
                c.Open();
                foreach (string sql in new[]
                {
                    "create table TRACKELEMENT (TIMESTMP bigint, SRCID char(16) character set octets, COMMENT blob sub_type 1 character set utf8, ALARM int, ID char(16) character set octets, FIRSTTIME bigint, X int, Y int, W int, H int, XNEXT int, YNEXT int, WNEXT int, HNEXT int)",
                    "create table TRACKMOLINK (TRACKID char(16) character set octets, MOTIONOBJECTID char(16) character set octets)",
                    "create table MOTIONOBJECTS (ID char(16) character set octets, TIMESTMP bigint, DATA blob sub_type 0)",
                })
                {
                    new FbCommand(sql, c).ExecuteNonQuery();
                }
                byte[] track = Guid.NewGuid().ToByteArray(), motionObject = Guid.NewGuid().ToByteArray(), earlierObject = Guid.NewGuid().ToByteArray();
                // An earlier step of the track away from the line is scanned first and is no hit.
                Execute(c, "insert into TRACKELEMENT values (50, @p0, 'step', 0, @p1, 90, 0, 20, 2, 2, 10, 20, 2, 2)", source, track);
                Execute(c, "insert into TRACKMOLINK values (@p0, @p1)", track, earlierObject);
                Execute(c, "insert into MOTIONOBJECTS values (@p0, 50, @p1)", earlierObject, new byte[] { 6 });
                Execute(c, "insert into TRACKELEMENT values (100, @p0, 'step', 0, @p1, 90, 0, 0, 2, 2, 10, 0, 2, 2)", source, track);
                Execute(c, "insert into TRACKMOLINK values (@p0, @p1)", track, motionObject);
                Execute(c, "insert into MOTIONOBJECTS values (@p0, 100, @p1)", motionObject, new byte[] { 7 });

                foreach (bool withIndexData in new[] { false, true })
                {
                    TrackQuery query = TrackQuery.Create(withIndexData);
                    using (FbTransaction transaction = c.BeginTransaction())
                    {
                        query.ExecuteCreateProcedure(new FbCommand(null, c, transaction), Guid.NewGuid(), new TransactionHandle(transaction));
                        transaction.Commit();
                    }
                    List<object[]> crossing = Find(c, query.ProcedureName, source, 1), opposite = Find(c, query.ProcedureName, source, -1);
                    Assert.Equal(100L, crossing.Single()[0]);
                    Assert.Equal(10, crossing.Single()[10]);
                    Assert.Empty(opposite);
                    if (withIndexData)
                    {
                        Assert.Equal(new byte[] { 7 }, crossing.Single()[14]);
                    }
                }
            }
            FbConnection.ClearAllPools();
        }

        private static void Execute(FbConnection c, string sql, params object[] values)
        {
            var command = new FbCommand(sql, c);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            command.ExecuteNonQuery();
        }

        /// <summary>The steps of the source crossing the line (5,-5)-(5,5) from time 0 to 1000, any size and place.</summary>
        private static List<object[]> Find(FbConnection c, string procedure, byte[] source, int direction)
        {
            var command = new FbCommand("select * from " + procedure + "(5, -5, 5, 5, @direction, 0, 1000, @source, 0, -1000, 1000, -1000, 1000, 0, 1000, 0, 1000)", c);
            command.Parameters.AddWithValue("@direction", direction);
            command.Parameters.AddWithValue("@source", source);
            var rows = new List<object[]>();
            using (FbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            return rows;
        }
    }
}
