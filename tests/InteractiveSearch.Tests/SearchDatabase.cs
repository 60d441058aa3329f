using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Analysis;
using InteractiveSearch.Common;
using InteractiveSearch.Common.Indexes;
using Npgsql;

namespace InteractiveSearch.Tests
{
    /// <summary>
    /// The search database (modb) on Debian's PostgreSQL at 127.0.0.1:5432 as the account .ci/run makes
    /// (gardalor); each test starts without it and puts in the motion objects it needs.
    /// </summary>
    internal static class SearchDatabase
    {
        public const string User = "gardalor";
        public const string Password = "gardalor";

        public static DatabaseConfig Config => DatabaseConfig.Create("127.0.0.1", 5432, User, Password);

        public static void Drop()
        {
            using (var connection = new NpgsqlConnection($"Host=127.0.0.1;Port=5432;Username={User};Password={Password};Database=postgres;Pooling=false"))
            {
                connection.Open();
                NpgsqlConnection.ClearAllPools();
                Execute(connection, "drop database if exists modb with (force)");
            }
        }

        /// <summary>Makes the database with the initializer and a partition of each table for every time.</summary>
        public static PostgresConnectionFactory Create()
        {
            Drop();
            var factory = new PostgresConnectionFactory(Config);
            if (!new PostgresDbInitializer(factory).Initialize())
            {
                throw new InvalidOperationException("The search database was not made");
            }
            using (NpgsqlConnection connection = factory.OpenConnection())
            {
                Execute(connection, "create table motionobjects_all partition of motionobjects for values from (minvalue) to (maxvalue)");
                Execute(connection, "create table moembeddings_all partition of moembeddings for values from (minvalue) to (maxvalue)");
            }
            return factory;
        }

        /// <summary>A vehicle of the subclass with its embedding (its two halves go to moembeddings).</summary>
        public static Guid AddVehicle(PostgresConnectionFactory factory, Guid channel, DateTime utcTime, System.Windows.Rect box, float[] embedding, int subClass = 1)
        {
            var index = new McIndex(new VehicleIndex(embedding, new ObjectColor(1, 0, 0), subClass, false));
            Guid id = Guid.NewGuid();
            using (NpgsqlConnection connection = factory.OpenConnection())
            {
                using (var cmd = new NpgsqlCommand("insert into motionobjects (timestmp, srcid, id, trackid, l, t, r, b, data, objtype, objsubtype) "
                                                   + "values (@ts, @src, @id, @track, @l, @t, @r, @b, @data, @type, @sub)", connection))
                {
                    cmd.Parameters.AddWithValue("@ts", utcTime.ToBinary());
                    cmd.Parameters.AddWithValue("@src", channel.ToString());
                    cmd.Parameters.AddWithValue("@id", id.ToString());
                    cmd.Parameters.AddWithValue("@track", Guid.NewGuid().ToString());
                    cmd.Parameters.AddWithValue("@l", box.Left);
                    cmd.Parameters.AddWithValue("@t", box.Top);
                    cmd.Parameters.AddWithValue("@r", box.Right);
                    cmd.Parameters.AddWithValue("@b", box.Bottom);
                    cmd.Parameters.AddWithValue("@data", index.Serialize());
                    cmd.Parameters.AddWithValue("@type", (int)PossibleClasses.Object);
                    cmd.Parameters.AddWithValue("@sub", subClass);
                    cmd.ExecuteNonQuery();
                }
                using (var cmd = new NpgsqlCommand("insert into moembeddings (timestmp, moid, feat1, feat2) values (@ts, @id, @f1, @f2)", connection))
                {
                    cmd.Parameters.AddWithValue("@ts", utcTime.ToBinary());
                    cmd.Parameters.AddWithValue("@id", id.ToString());
                    cmd.Parameters.AddWithValue("@f1", embedding.Take(embedding.Length / 2).ToArray());
                    cmd.Parameters.AddWithValue("@f2", embedding.Skip(embedding.Length / 2).ToArray());
                    cmd.ExecuteNonQuery();
                }
            }
            return id;
        }

        public static float[] Embedding(float value, int length = 8)
        {
            return Enumerable.Repeat(value, length).ToArray();
        }

        private static void Execute(NpgsqlConnection connection, string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, connection))
            {
                cmd.ExecuteNonQuery();
            }
        }
    }
}
