using System;
using System.IO;
using System.Linq;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using Gardalor.Archiving;
using Xunit;

namespace Gardalor003.Tests
{
    /// <summary>
    /// The archive's database backup and restore with Debian's Firebird 3 (server on 127.0.0.1:3050,
    /// started by .ci/run; its SYSDBA password from /etc/firebird/3.0/SYSDBA.password) and its nbackup.
    /// </summary>
    public class DatabaseBackupTests
    {
        internal static ArchiveConfig Config()
        {
            string password = File.ReadAllLines("/etc/firebird/3.0/SYSDBA.password").Single(line => line.StartsWith("ISC_PASSWORD=")).Split('"')[1];
            return new ArchiveConfig(string.Empty, Guid.NewGuid()) { FirebirdConfig = { Password = password } };
        }

        private static ArchiveDriveSource ArchiveWithDatabase(ArchiveConfig config, out string database)
        {
            string folder = Path.Combine(Path.GetTempPath(), "archive-db-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var driveConfig = new ArchiveLogicDriveConfig(Path.Combine(folder, "ArchiveLogicDrive.xml"), Guid.NewGuid(), Guid.Empty, folder) { ArchiveId = config.ArchiveId };
            driveConfig.Serialize();
            var archive = new ArchiveDriveSource(config);
            Assert.True(archive.AddLogicDrive(driveConfig, 0, 0, false, true, false));
            database = BackupPathBuilder.GenerateDatabaseFilePath(folder, config.ArchiveId, ".fdb");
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
            return archive;
        }

        internal static string Connection(ArchiveConfig config, string database)
        {
            return new FbConnectionStringBuilder { DataSource = "127.0.0.1", Port = 3050, UserID = "SYSDBA", Password = config.FirebirdConfig.Password, Database = database, Pooling = false }.ToString();
        }

        [Fact]
        public void TheBackupManagerBacksUpTheArchiveDatabaseAndADamagedDatabaseIsRestoredFromItsBackups()
        {
            ArchiveConfig config = Config();
            string database;
            ArchiveDriveSource archive = ArchiveWithDatabase(config, out database);
            var backup = new GbakDatabaseBackup(archive, config, new ArchiveDriveService());
            var manager = new BackupManager(backup, archive);
            manager.Start();
            for (int i = 0; i < 300 && !File.Exists(database + ".BKP0"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(manager.StopAndJoin(30000));
            Assert.True(File.Exists(database + ".BKP0"));

            File.WriteAllBytes(database, new byte[8192]);
            var file = new DatabaseFile(database);
            Assert.True(backup.IsBackupValid(file));
            new FileRestorer(file, backup).RecoverFile(120000);

            using (var c = new FbConnection(Connection(config, database)))
            {
                c.Open();
                Assert.Equal(42, new FbCommand("select i from t", c).ExecuteScalar());
            }
            Assert.False(File.Exists(database + ".RST"));
        }
    }
}
