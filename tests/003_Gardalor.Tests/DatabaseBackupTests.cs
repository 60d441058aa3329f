using System;
using System.IO;
using System.Linq;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Util;
using Server.Tests;
using Xunit;

namespace Gardalor003.Tests
{
    /// <summary>
    /// The server's archive database backup (started with its archive) and restore with Debian's Firebird 3 (server on 127.0.0.1:3050,
    /// started by .ci/run; its SYSDBA password from /etc/firebird/3.0/SYSDBA.password) and its nbackup.
    /// </summary>
    public class DatabaseBackupTests
    {
        internal static ArchiveConfig Config()
        {
            string password = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").Single(line => line.StartsWith("ISC_PASSWORD=")).Split('"')[1];
            return new ArchiveConfig(string.Empty, Guid.NewGuid()) { FirebirdConfig = { Password = password } };
        }

        private static void MakeDatabase(ArchiveConfig config, string database)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            string connection = Connection(config, database);
            FbConnection.CreateDatabase(connection);
            using (var c = new FbConnection(connection))
            {
                c.Open();
                new FbCommand("create table t (i int)", c).ExecuteNonQuery();
                new FbCommand("insert into t values (42)", c).ExecuteNonQuery();
            }
            FbConnection.ClearAllPools();
        }

        internal static string Connection(ArchiveConfig config, string database)
        {
            return new FbConnectionStringBuilder { DataSource = "127.0.0.1", Port = 3050, UserID = "SYSDBA", Password = config.FirebirdConfig.Password, Database = database, Pooling = false }.ToString();
        }

        [Fact]
        public void TheServersArchiveBacksUpItsDatabaseAndADamagedDatabaseIsRestoredFromItsBackups()
        {
            ArchiveConfig config = Config();
            var server = new TestServer(new[] { typeof(ServerArchive).Assembly, typeof(LicenseKeyReader).Assembly });
            GlobalSettings.ServerSettings = null;
            ArchiveDrives.AddDriveToServerSettings(server.DataFolder);
            XmlConfigFile.Write(config, ServerArchive.ArchiveConfigPath);
            string database = BackupPathBuilder.GenerateDatabaseFilePath(Path.Combine(server.DataFolder, "ArchiveDrive"), config.ArchiveId, ".fdb");
            MakeDatabase(config, database);
            var file = new DatabaseFile(database);
            ArchiveDriveSource archive;
            using (server.Start())
            {
                archive = server.Host.ServiceLocator.GetService<ServerArchive>().Archive;
                // nbackup writes straight to .BKP0 and drops the database's .delta only once that copy is complete.
                for (int i = 0; i < 300 && (!file.BackupZeroExists || file.DeltaFileExists); i++)
                {
                    Thread.Sleep(100);
                }
            }
            Assert.True(File.Exists(database + ".BKP0"));

            var backup = new GbakDatabaseBackup(archive, config, new ArchiveDriveService());
            File.WriteAllBytes(database, new byte[8192]);
            Assert.True(backup.IsBackupValid(file));
            new FileRestorer(file, backup).RecoverFile(120000);

            using (var c = new FbConnection(Connection(config, database)))
            {
                c.Open();
                Assert.Equal(42, new FbCommand("select i from t", c).ExecuteScalar());
            }
            Assert.False(File.Exists(database + ".RST"));
        }

        [Fact]
        public void TheBackupManagerStartsAgainAfterItsWorkerStopped()
        {
            ArchiveConfig config = Config();
            var archive = new ArchiveDriveSource(config);
            var manager = new BackupManager(new GbakDatabaseBackup(archive, config, new ArchiveDriveService()), archive);
            manager.Start();
            manager.RequestStop();
            Thread.Sleep(6000);

            manager.Start();

            Assert.True(manager.StopAndJoin(10000));
        }

        [Fact]
        public void ADatabaseWhoseWorkFileIsGoneButWhoseBackupIsThereNeedsARestore()
        {
            ArchiveConfig config = Config();
            string database = Path.Combine(Path.GetTempPath(), "db-" + Guid.NewGuid().ToString("N"), "archive.fdb");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            File.WriteAllBytes(database + ".BKP0", new byte[8192]);

            var backup = new GbakDatabaseBackup(new ArchiveDriveSource(config), config, new ArchiveDriveService());

            Assert.True(backup.IsBackupValid(new DatabaseFile(database)));
        }
    }
}
