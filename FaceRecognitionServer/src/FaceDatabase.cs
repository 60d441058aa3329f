using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FaceRecognition.Common;
using FaceRecognition.Settings;
using FirebirdSql.Data.FirebirdClient;
using Gardalor;
using Gardalor.Config;
using Gardalor.DataBase;

namespace FaceRecognition.Server
{
    /// <summary>
    /// The server's face database, one Firebird database for every face module (each module's groups and
    /// persons apart): groups, persons with their groups, and each person's patterns (the photos in their
    /// order, with the face's place and index). Its file is FaceDatabase.fdb in the data folder, on the
    /// server's own Firebird (the account of ArchiveConfig.xml), unless the module's general settings name a
    /// dedicated database server (FirebirdConfig). The database and its tables are made on first use.
    /// </summary>
    internal class FaceDatabase
    {
        public const string FileName = "FaceDatabase.fdb";

        private static readonly string[] Tables =
        {
            "CREATE TABLE FACE_GROUPS (ID CHAR(36) NOT NULL PRIMARY KEY, MODULE VARCHAR(32) NOT NULL, NAME VARCHAR(1000), " +
            "EXTERNAL_ID VARCHAR(1000), EXTERNAL_SYSTEM_ID VARCHAR(100), COLOR INTEGER NOT NULL, IS_ALARM BOOLEAN NOT NULL, LAST_SYNC_TIME TIMESTAMP NOT NULL)",
            "CREATE TABLE FACE_PERSONS (ID CHAR(36) NOT NULL PRIMARY KEY, MODULE VARCHAR(32) NOT NULL, FIRST_NAME VARCHAR(1000), LAST_NAME VARCHAR(1000), " +
            "PATRONYMIC VARCHAR(1000), ADDITIONAL_INFO BLOB SUB_TYPE TEXT, EXTERNAL_ID VARCHAR(1000), EXTERNAL_SYSTEM_ID VARCHAR(100), " +
            "CREATION_TIME TIMESTAMP NOT NULL, LAST_SYNC_TIME TIMESTAMP NOT NULL)",
            "CREATE TABLE FACE_PERSON_GROUPS (PERSON_ID CHAR(36) NOT NULL, GROUP_ID CHAR(36) NOT NULL, PRIMARY KEY (PERSON_ID, GROUP_ID))",
            "CREATE TABLE FACE_PATTERNS (PERSON_ID CHAR(36) NOT NULL, PHOTO_NUMBER INTEGER NOT NULL, PHOTO BLOB SUB_TYPE BINARY, " +
            "FACE_LEFT DOUBLE PRECISION, FACE_TOP DOUBLE PRECISION, FACE_WIDTH DOUBLE PRECISION, FACE_HEIGHT DOUBLE PRECISION, " +
            "FACE_INDEX BLOB SUB_TYPE BINARY, INDEX_VERSION SMALLINT, PRIMARY KEY (PERSON_ID, PHOTO_NUMBER))"
        };

        private const string GroupColumns = "ID, NAME, EXTERNAL_ID, EXTERNAL_SYSTEM_ID, COLOR, IS_ALARM, LAST_SYNC_TIME";

        private const string PersonColumns =
            "ID, FIRST_NAME, LAST_NAME, PATRONYMIC, ADDITIONAL_INFO, EXTERNAL_ID, EXTERNAL_SYSTEM_ID, CREATION_TIME, LAST_SYNC_TIME";

        private readonly string _module;
        private readonly string _connectionString;

        public FaceDatabase(string module, GeneralSettings settings)
        {
            _module = module;
            var config = new FirebirdConfig(Path.Combine(AppDataPaths.DataFolder, FileName), settings ?? new GeneralSettings(), FirebirdDatabase.ServerAccount());
            _connectionString = new FbConnectionStringBuilder
            {
                DataSource = config.Host,
                Port = config.Port,
                UserID = config.User,
                Password = config.Password,
                Database = config.DatabaseFileFullPath,
                Charset = "UTF8",
                Dialect = 3,
                ConnectionTimeout = config.ConnectionTimeoutSeconds,
                ConnectionLifeTime = config.ConnectionLifeTimeSeconds
            }.ToString();
        }

        public List<FaceDatabaseGroup> GetGroups()
        {
            using (FbConnection connection = Open())
            {
                return ReadGroups(Command(connection, null, "SELECT " + GroupColumns + " FROM FACE_GROUPS WHERE MODULE = @p0 ORDER BY NAME, ID", _module));
            }
        }

        public FaceDatabaseGroup FindGroup(Guid id)
        {
            using (FbConnection connection = Open())
            {
                return ReadGroups(Command(connection, null, "SELECT " + GroupColumns + " FROM FACE_GROUPS WHERE MODULE = @p0 AND ID = @p1",
                    _module, id.ToString())).SingleOrDefault();
            }
        }

        /// <summary>False when a group of that id is there already.</summary>
        public bool AddGroup(FaceDatabaseGroup group)
        {
            if (FindGroup(group.Id) != null)
            {
                return false;
            }
            using (FbConnection connection = Open())
            {
                Command(connection, null, "INSERT INTO FACE_GROUPS (" + GroupColumns + ", MODULE) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                    group.Id.ToString(), group.Name, group.ExternalId, group.ExternalSystemId, group.Color, group.IsAlarm, group.LastSyncTimeUtc, _module).ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>False when the module has no group of that id.</summary>
        public bool UpdateGroup(FaceDatabaseGroup group)
        {
            using (FbConnection connection = Open())
            {
                return Command(connection, null, "UPDATE FACE_GROUPS SET NAME = @p0, EXTERNAL_ID = @p1, EXTERNAL_SYSTEM_ID = @p2, COLOR = @p3, IS_ALARM = @p4, " +
                                                 "LAST_SYNC_TIME = @p5 WHERE MODULE = @p6 AND ID = @p7",
                    group.Name, group.ExternalId, group.ExternalSystemId, group.Color, group.IsAlarm, group.LastSyncTimeUtc, _module, group.Id.ToString()).ExecuteNonQuery() > 0;
            }
        }

        /// <summary>Removes the group and its persons' membership; false when the module has no group of that id.</summary>
        public bool RemoveGroup(Guid id)
        {
            using (FbConnection connection = Open())
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                bool removed = Command(connection, transaction, "DELETE FROM FACE_GROUPS WHERE MODULE = @p0 AND ID = @p1", _module, id.ToString()).ExecuteNonQuery() > 0;
                if (removed)
                {
                    Command(connection, transaction, "DELETE FROM FACE_PERSON_GROUPS WHERE GROUP_ID = @p0", id.ToString()).ExecuteNonQuery();
                }
                transaction.Commit();
                return removed;
            }
        }

        /// <summary>The module's persons with their groups, in the order they were added.</summary>
        public List<FaceDatabasePerson> GetPersons()
        {
            return ReadPersons("MODULE = @p0", _module);
        }

        public FaceDatabasePerson FindPerson(Guid id)
        {
            return ReadPersons("MODULE = @p0 AND ID = @p1", _module, id.ToString()).SingleOrDefault();
        }

        /// <summary>The person's patterns in their order (none for a person the module lacks).</summary>
        public FacePatterns GetPatterns(Guid personId)
        {
            var patterns = new FacePatterns();
            using (FbConnection connection = Open())
            using (FbDataReader reader = Command(connection, null,
                       "SELECT PHOTO, FACE_LEFT, FACE_TOP, FACE_WIDTH, FACE_HEIGHT, FACE_INDEX, INDEX_VERSION FROM FACE_PATTERNS p " +
                       "WHERE PERSON_ID = @p0 AND EXISTS (SELECT 1 FROM FACE_PERSONS WHERE ID = p.PERSON_ID AND MODULE = @p1) ORDER BY PHOTO_NUMBER",
                       personId.ToString(), _module).ExecuteReader())
            {
                while (reader.Read())
                {
                    patterns.Array.Add(new FacePattern
                    {
                        Photo = reader.IsDBNull(0) ? null : new ImageCompressed24Bit { Data = (byte[])reader[0] },
                        FaceLeft = reader.GetDouble(1),
                        FaceTop = reader.GetDouble(2),
                        FaceWidth = reader.GetDouble(3),
                        FaceHeight = reader.GetDouble(4),
                        BinaryIndex = reader.IsDBNull(5) ? null : new FaceCompressedIndex((byte[])reader[5], (byte)reader.GetInt16(6))
                    });
                }
            }
            return patterns;
        }

        /// <summary>The index of each pattern of each person of the module, in the patterns' order (null: no face found on it).</summary>
        public Dictionary<Guid, List<FaceCompressedIndex>> GetIndices()
        {
            var indices = new Dictionary<Guid, List<FaceCompressedIndex>>();
            using (FbConnection connection = Open())
            using (FbDataReader reader = Command(connection, null,
                       "SELECT f.ID, p.PERSON_ID, p.FACE_INDEX, p.INDEX_VERSION FROM FACE_PERSONS f LEFT JOIN FACE_PATTERNS p ON p.PERSON_ID = f.ID " +
                       "WHERE f.MODULE = @p0 ORDER BY f.ID, p.PHOTO_NUMBER", _module).ExecuteReader())
            {
                while (reader.Read())
                {
                    Guid id = Guid.Parse(reader.GetString(0));
                    if (!indices.TryGetValue(id, out List<FaceCompressedIndex> personIndices))
                    {
                        indices.Add(id, personIndices = new List<FaceCompressedIndex>());
                    }
                    if (!reader.IsDBNull(1))
                    {
                        personIndices.Add(reader.IsDBNull(2) ? null : new FaceCompressedIndex((byte[])reader[2], (byte)reader.GetInt16(3)));
                    }
                }
            }
            return indices;
        }

        /// <summary>False when a person of that id is there already.</summary>
        public bool AddPerson(FaceDatabasePerson person, FacePatterns patterns)
        {
            using (FbConnection connection = Open())
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                if (Convert.ToInt64(Command(connection, transaction, "SELECT COUNT(*) FROM FACE_PERSONS WHERE ID = @p0", person.Id.ToString()).ExecuteScalar()) > 0)
                {
                    return false;
                }
                Command(connection, transaction, "INSERT INTO FACE_PERSONS (" + PersonColumns + ", MODULE) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                    person.Id.ToString(), person.FirstName, person.LastName, person.Patronymic, person.AdditionalInfo, person.ExternalId, person.ExternalSystemId,
                    person.CreationTimeUtc, person.LastSyncTimeUtc, _module).ExecuteNonQuery();
                WriteGroupsAndPatterns(connection, transaction, person, patterns);
                transaction.Commit();
                return true;
            }
        }

        /// <summary>Writes the person (its creation time stays). False when the module has no person of that id.</summary>
        public bool UpdatePerson(FaceDatabasePerson person, FacePatterns patterns)
        {
            using (FbConnection connection = Open())
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                if (Command(connection, transaction, "UPDATE FACE_PERSONS SET FIRST_NAME = @p0, LAST_NAME = @p1, PATRONYMIC = @p2, ADDITIONAL_INFO = @p3, " +
                                                     "EXTERNAL_ID = @p4, EXTERNAL_SYSTEM_ID = @p5, LAST_SYNC_TIME = @p6 WHERE MODULE = @p7 AND ID = @p8",
                        person.FirstName, person.LastName, person.Patronymic, person.AdditionalInfo, person.ExternalId, person.ExternalSystemId,
                        person.LastSyncTimeUtc, _module, person.Id.ToString()).ExecuteNonQuery() == 0)
                {
                    return false;
                }
                Command(connection, transaction, "DELETE FROM FACE_PERSON_GROUPS WHERE PERSON_ID = @p0", person.Id.ToString()).ExecuteNonQuery();
                Command(connection, transaction, "DELETE FROM FACE_PATTERNS WHERE PERSON_ID = @p0", person.Id.ToString()).ExecuteNonQuery();
                WriteGroupsAndPatterns(connection, transaction, person, patterns);
                transaction.Commit();
                return true;
            }
        }

        /// <summary>Removes the person with its patterns; false when the module has no person of that id.</summary>
        public bool RemovePerson(Guid id)
        {
            using (FbConnection connection = Open())
            using (FbTransaction transaction = connection.BeginTransaction())
            {
                bool removed = Command(connection, transaction, "DELETE FROM FACE_PERSONS WHERE MODULE = @p0 AND ID = @p1", _module, id.ToString()).ExecuteNonQuery() > 0;
                if (removed)
                {
                    Command(connection, transaction, "DELETE FROM FACE_PERSON_GROUPS WHERE PERSON_ID = @p0", id.ToString()).ExecuteNonQuery();
                    Command(connection, transaction, "DELETE FROM FACE_PATTERNS WHERE PERSON_ID = @p0", id.ToString()).ExecuteNonQuery();
                }
                transaction.Commit();
                return removed;
            }
        }

        private static void WriteGroupsAndPatterns(FbConnection connection, FbTransaction transaction, FaceDatabasePerson person, FacePatterns patterns)
        {
            foreach (Guid groupId in person.GroupIds.Distinct())
            {
                Command(connection, transaction, "INSERT INTO FACE_PERSON_GROUPS (PERSON_ID, GROUP_ID) VALUES (@p0, @p1)", person.Id.ToString(), groupId.ToString()).ExecuteNonQuery();
            }
            for (int position = 0; position < patterns.Array.Count; position++)
            {
                FacePattern pattern = patterns.Array[position];
                Command(connection, transaction, "INSERT INTO FACE_PATTERNS (PERSON_ID, PHOTO_NUMBER, PHOTO, FACE_LEFT, FACE_TOP, FACE_WIDTH, FACE_HEIGHT, FACE_INDEX, INDEX_VERSION) " +
                                                 "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                    person.Id.ToString(), position, pattern.Photo?.Data, pattern.FaceLeft, pattern.FaceTop, pattern.FaceWidth, pattern.FaceHeight,
                    pattern.BinaryIndex?.Bytes, pattern.BinaryIndex?.Version).ExecuteNonQuery();
            }
        }

        private List<FaceDatabasePerson> ReadPersons(string condition, params object[] values)
        {
            var persons = new List<FaceDatabasePerson>();
            using (FbConnection connection = Open())
            {
                using (FbDataReader reader = Command(connection, null, "SELECT " + PersonColumns + " FROM FACE_PERSONS WHERE " + condition + " ORDER BY CREATION_TIME, ID",
                           values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        persons.Add(new FaceDatabasePerson
                        {
                            Id = Guid.Parse(reader.GetString(0)),
                            FirstName = Text(reader, 1),
                            LastName = Text(reader, 2),
                            Patronymic = Text(reader, 3),
                            AdditionalInfo = Text(reader, 4),
                            ExternalId = Text(reader, 5),
                            ExternalSystemId = Text(reader, 6),
                            CreationTimeUtc = DateTime.SpecifyKind(reader.GetDateTime(7), DateTimeKind.Utc),
                            LastSyncTimeUtc = DateTime.SpecifyKind(reader.GetDateTime(8), DateTimeKind.Utc)
                        });
                    }
                }

                Dictionary<Guid, FaceDatabasePerson> byId = persons.ToDictionary(person => person.Id);
                using (FbDataReader reader = Command(connection, null, "SELECT g.PERSON_ID, g.GROUP_ID FROM FACE_PERSON_GROUPS g " +
                                                                       "JOIN FACE_PERSONS p ON p.ID = g.PERSON_ID WHERE " + condition, values).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (byId.TryGetValue(Guid.Parse(reader.GetString(0)), out FaceDatabasePerson person))
                        {
                            person.GroupIds.Add(Guid.Parse(reader.GetString(1)));
                        }
                    }
                }
            }
            return persons;
        }

        private static List<FaceDatabaseGroup> ReadGroups(FbCommand command)
        {
            var groups = new List<FaceDatabaseGroup>();
            using (FbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    groups.Add(new FaceDatabaseGroup
                    {
                        Id = Guid.Parse(reader.GetString(0)),
                        Name = Text(reader, 1),
                        ExternalId = Text(reader, 2),
                        ExternalSystemId = Text(reader, 3),
                        Color = reader.GetInt32(4),
                        IsAlarm = reader.GetBoolean(5),
                        LastSyncTimeUtc = DateTime.SpecifyKind(reader.GetDateTime(6), DateTimeKind.Utc)
                    });
                }
            }
            return groups;
        }

        private static string Text(FbDataReader reader, int column)
        {
            return reader.IsDBNull(column) ? null : reader.GetString(column);
        }

        private static FbCommand Command(FbConnection connection, FbTransaction transaction, string sql, params object[] values)
        {
            var command = new FbCommand(sql, connection, transaction);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>Opens the database, the first time making it and its tables when they are not there.</summary>
        private FbConnection Open()
        {
            return FirebirdDatabase.Open(_connectionString, "FACE_PERSONS", Tables);
        }
    }
}
