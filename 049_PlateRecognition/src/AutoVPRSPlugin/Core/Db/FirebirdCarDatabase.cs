using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Gardalor.DataBase;
using PlateRecognition.Common;

namespace AutoVPRSPlugin.Core.Db
{
    /// <summary>
    /// A car database in Firebird (the data folder's or the dedicated database server's): the tables
    /// CAR_GROUPS, CARS and CAR_GROUP_LINKS (a car's groups), made with the database when it is first used.
    /// </summary>
    internal sealed class FirebirdCarDatabase : CarDatabase
    {
        private const string GroupColumns = "ID, NAME, COLOR, INTERCEPT, OPEN_BARRIER, EXTERNAL_ID, EXTERNAL_SYS_ID, MODIFICATION_TIME";

        private const string RecordColumns = "ID, PLATE, MODEL, COLOR, FIRST_NAME, SECOND_NAME, THIRD_NAME, ADDITIONAL_INFO, EXTERNAL_OWNER_ID, EXTERNAL_SYS_ID, EXTERNAL_ID, MODIFICATION_TIME";

        private static readonly string[] Tables =
        {
            "CREATE TABLE CAR_GROUPS (ID CHAR(36) NOT NULL PRIMARY KEY, NAME VARCHAR(256), COLOR INTEGER, INTERCEPT BOOLEAN, OPEN_BARRIER BOOLEAN, "
            + "EXTERNAL_ID VARCHAR(256), EXTERNAL_SYS_ID VARCHAR(256), MODIFICATION_TIME TIMESTAMP)",
            "CREATE TABLE CARS (ID CHAR(36) NOT NULL PRIMARY KEY, PLATE VARCHAR(64), MODEL VARCHAR(256), COLOR VARCHAR(256), FIRST_NAME VARCHAR(256), "
            + "SECOND_NAME VARCHAR(256), THIRD_NAME VARCHAR(256), ADDITIONAL_INFO VARCHAR(4000), EXTERNAL_OWNER_ID VARCHAR(256), EXTERNAL_SYS_ID VARCHAR(256), "
            + "EXTERNAL_ID VARCHAR(256), MODIFICATION_TIME TIMESTAMP)",
            "CREATE TABLE CAR_GROUP_LINKS (CAR_ID CHAR(36) NOT NULL, GROUP_ID CHAR(36) NOT NULL, PRIMARY KEY (CAR_ID, GROUP_ID))"
        };

        private readonly string _connectionString;

        public FirebirdCarDatabase(string connectionString)
        {
            _connectionString = connectionString;
        }

        public override CarGroup[] GetGroups()
        {
            using (FbConnection connection = Open())
            {
                return ReadGroups(connection).ToArray();
            }
        }

        public override void SaveGroup(CarGroup group)
        {
            Run((connection, transaction) => Execute(connection, transaction,
                "UPDATE OR INSERT INTO CAR_GROUPS (" + GroupColumns + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?) MATCHING (ID)",
                group.Id, group.Name, group.Color, group.Intercept, group.OpenBarrier, group.ExternalId, group.ExternalSysId, group.ModificationTimeUtc));
        }

        public override void RemoveGroup(CarGroup group)
        {
            Run((connection, transaction) =>
            {
                Execute(connection, transaction, "DELETE FROM CAR_GROUP_LINKS WHERE GROUP_ID = ?", group.Id);
                Execute(connection, transaction, "DELETE FROM CAR_GROUPS WHERE ID = ?", group.Id);
            });
        }

        public override CarRecord[] GetRecords()
        {
            using (FbConnection connection = Open())
            {
                Dictionary<string, CarGroup> groups = ReadGroups(connection).ToDictionary(g => g.Id.ToString());
                var records = new Dictionary<string, CarRecord>();
                using (var command = new FbCommand("SELECT " + RecordColumns + " FROM CARS", connection))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        records[reader.GetString(0)] = new CarRecord
                        {
                            Id = Guid.Parse(reader.GetString(0)),
                            LicensePlateNumber = Text(reader, 1),
                            CarModel = Text(reader, 2),
                            CarColor = Text(reader, 3),
                            CarOwnerFirstName = Text(reader, 4),
                            CarOwnerSecondName = Text(reader, 5),
                            CarOwnerThirdName = Text(reader, 6),
                            AdditionalInfo = Text(reader, 7),
                            ExternalOwnerId = Text(reader, 8),
                            ExternalSysId = Text(reader, 9),
                            ExternalId = Text(reader, 10),
                            ModificationTimeUtc = reader.GetDateTime(11)
                        };
                    }
                }
                using (var command = new FbCommand("SELECT CAR_ID, GROUP_ID FROM CAR_GROUP_LINKS", connection))
                using (FbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        CarRecord record;
                        CarGroup group;
                        if (records.TryGetValue(reader.GetString(0), out record) && groups.TryGetValue(reader.GetString(1), out group))
                        {
                            record.Groups.Add(group);
                        }
                    }
                }
                return records.Values.ToArray();
            }
        }

        public override void SaveRecord(CarRecord record)
        {
            Run((connection, transaction) =>
            {
                Execute(connection, transaction,
                    "UPDATE OR INSERT INTO CARS (" + RecordColumns + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?) MATCHING (ID)",
                    record.Id, record.LicensePlateNumber, record.CarModel, record.CarColor, record.CarOwnerFirstName, record.CarOwnerSecondName,
                    record.CarOwnerThirdName, record.AdditionalInfo, record.ExternalOwnerId, record.ExternalSysId, record.ExternalId, record.ModificationTimeUtc);
                Execute(connection, transaction, "DELETE FROM CAR_GROUP_LINKS WHERE CAR_ID = ?", record.Id);
                foreach (Guid groupId in record.Groups.Select(g => g.Id).Distinct())
                {
                    Execute(connection, transaction, "INSERT INTO CAR_GROUP_LINKS (CAR_ID, GROUP_ID) VALUES (?, ?)", record.Id, groupId);
                }
            });
        }

        public override void RemoveRecord(CarRecord record)
        {
            Run((connection, transaction) =>
            {
                Execute(connection, transaction, "DELETE FROM CAR_GROUP_LINKS WHERE CAR_ID = ?", record.Id);
                Execute(connection, transaction, "DELETE FROM CARS WHERE ID = ?", record.Id);
            });
        }

        /// <summary>An open connection to the database, which is made with its tables when it is missing.</summary>
        private FbConnection Open()
        {
            return FirebirdDatabase.Open(_connectionString, "CARS", Tables);
        }

        private void Run(Action<FbConnection, FbTransaction> change)
        {
            using (FbConnection connection = Open())
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                change(connection, transaction);
                transaction.Commit();
            }
        }

        /// <summary>The statement with the values as its parameters (?), in their order.</summary>
        private static void Execute(FbConnection connection, FbTransaction transaction, string sql, params object[] values)
        {
            using (var command = new FbCommand(sql, connection, transaction))
            {
                foreach (object value in values)
                {
                    command.Parameters.Add(new FbParameter { Value = value is Guid ? value.ToString() : value ?? DBNull.Value });
                }
                command.ExecuteNonQuery();
            }
        }

        private static List<CarGroup> ReadGroups(FbConnection connection)
        {
            var groups = new List<CarGroup>();
            using (var command = new FbCommand("SELECT " + GroupColumns + " FROM CAR_GROUPS", connection))
            using (FbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    groups.Add(new CarGroup(Guid.Parse(reader.GetString(0)), Text(reader, 5), Text(reader, 6), Text(reader, 1), reader.GetInt32(2),
                        reader.GetBoolean(3), reader.GetBoolean(4)) { ModificationTimeUtc = reader.GetDateTime(7) });
                }
            }
            return groups;
        }

        private static string Text(FbDataReader reader, int column)
        {
            return reader.IsDBNull(column) ? string.Empty : reader.GetString(column);
        }
    }
}
