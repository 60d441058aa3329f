using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using Gardalor.Archiving;
using Gardalor.Config;

namespace Gardalor.DataBase
{
    /// <summary>
    /// A server-side database of its own on a Firebird server (the face database, a car database): the
    /// first time it is opened in the process the database is made when its file is not there, and its
    /// tables when its main table is not there.
    /// </summary>
    public static class FirebirdDatabase
    {
        /// <summary>Firebird's "I/O error" on opening a database file that is not there.</summary>
        private const int MissingDatabaseError = 335544344;

        private static readonly HashSet<string> Prepared = new HashSet<string>();

        /// <summary>The server's own database server: the Firebird account of the archive's configuration.</summary>
        public static DatabaseConfig ServerAccount()
        {
            ArchiveFirebirdConfig firebird = ArchiveConfig.Deserialize(AppDataPaths.ArchiveConfigFileForTheSystemAndNetwork(), null)?.FirebirdConfig
                                             ?? new ArchiveFirebirdConfig();
            return new DatabaseConfig { Ip = firebird.Ip, Port = firebird.Port, User = firebird.User, Password = firebird.Password };
        }

        /// <summary>An open connection to the database, made with its tables (the CREATE TABLE statements) when missing.</summary>
        public static FbConnection Open(string connectionString, string mainTable, IEnumerable<string> tables)
        {
            lock (Prepared)
            {
                if (!Prepared.Contains(connectionString))
                {
                    Prepare(connectionString, mainTable, tables);
                    Prepared.Add(connectionString);
                }
            }
            var connection = new FbConnection(connectionString);
            connection.Open();
            return connection;
        }

        private static void Prepare(string connectionString, string mainTable, IEnumerable<string> tables)
        {
            try
            {
                using (var connection = new FbConnection(connectionString))
                {
                    connection.Open();
                }
            }
            catch (FbException ex) when (ex.ErrorCode == MissingDatabaseError)
            {
                FbConnection.CreateDatabase(connectionString, 16384, true, false);
            }
            using (var connection = new FbConnection(connectionString))
            {
                connection.Open();
                using (var command = new FbCommand("SELECT COUNT(*) FROM RDB$RELATIONS WHERE RDB$RELATION_NAME = @p0", connection))
                {
                    command.Parameters.AddWithValue("@p0", mainTable);
                    if (Convert.ToInt64(command.ExecuteScalar()) != 0)
                    {
                        return;
                    }
                }
                using (FbTransaction transaction = connection.BeginTransaction())
                {
                    foreach (string table in tables)
                    {
                        using (var command = new FbCommand(table, connection, transaction))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
