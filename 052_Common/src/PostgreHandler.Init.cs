/*
 * Makes sure the PostgreSQL database and its two tables exist. Initialize first tries to connect
 * with the configured settings. Only if that fails does it connect without a database name and
 * issue create database modb. It then creates the cube extension and the partitioned motionobjects
 * and moembeddings tables, with their indexes, where missing. Failures in these steps are logged
 * and reported as false rather than thrown.
 */
using System;
using Npgsql;

internal class PostgresDbInitializer
{
    private readonly PostgresConnectionFactory _dbConnection;

    public PostgresDbInitializer(PostgresConnectionFactory dbConnection)
    {
        this._dbConnection = dbConnection;
    }

    public bool Initialize()
    {
        // The short-circuit means the database is created only when connecting fails; if that
        // create also fails, initialization stops here. A connect failure for any reason, such as
        // bad credentials, still leads to a create attempt.
        if (!CanConnect() && !CreateDbDatabse())
        {
            DiagnosticsHub.Current?.LogError("PostgreSQL: Failed to create a MODB database");
            return false;
        }

        if (!CreateDBTables())
        {
            DiagnosticsHub.Current?.LogError("PostgreSQL: Failed to create tables in the MODB database");
            return false;
        }

        return true;
    }

    public bool CanConnect()
    {
        try
        {
            // Opening and disposing at once is the whole test; OpenConnection has already logged
            // the cause before the exception arrives here.
            using (var conn = this._dbConnection.OpenConnection())
            {
            }

            return true;
        }
        catch (Exception ex)
        {
            DiagnosticsHub.Current?.LogException(ex, "");

            return false;
        }
    }

    private bool CreateDbDatabse()
    {
        // Uses the same host, port and credentials but no database, because the target may not
        // exist yet. The created name is the literal modb, not the configured database.
        var connectionStringCreateModbDatabase = new PostgresConnectionFactory(
            DatabaseConfig.CreateWithoutDatabase(
                this._dbConnection.Config.IpAddr,
                this._dbConnection.Config.Port,
                this._dbConnection.Config.Username,
                this._dbConnection.Config.Password));
        try
        {
            using (var conn = connectionStringCreateModbDatabase.OpenConnection())
            {
                using var cmd = new NpgsqlCommand(
                    "create database modb;",
                    conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        catch (Exception)
        {
            // Any failure, including a database that already exists, returns false without
            // logging.
            return false;
        }
    }

    private bool CreateDBTables()
    {
        try
        {
            using (var conn = this._dbConnection.OpenConnection())
            using (var cmd = new NpgsqlCommand(string.Empty, conn))
            {
                // The cube extension must exist for the cube() distance filter in BuildQuery; IF
                // NOT EXISTS lets this statement run on every initialization.
                cmd.CommandText = "CREATE EXTENSION IF NOT EXISTS cube;";
                cmd.ExecuteNonQuery();
                
                // Each table and its indexes are created only when the table is missing; an
                // existing table is left untouched even if its columns differ.
                if (!this.TableExist(
                    "motionobjects",
                    conn))
                {
                    // The column order fixes the ordinals that SearchFrameParts reads. The table
                    // is declared PARTITION BY RANGE (timestmp); PostgreSQL stores rows of such a
                    // table only in partitions, and none are created here.
                    cmd.CommandText =
                        "create table motionobjects " +
                        "(timestmp bigint, srcid varchar(40), comment text, alarm int, id varchar(40)," +
                        " trackid varchar(40), l double precision, t double precision, r double precision," +
                        " b double precision, data bytea, objtype int, objsubtype int) partition by range (timestmp);";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "create index mo_i1 on motionobjects(timestmp);";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "create index mo_i2 on motionobjects(srcid);";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "create index mo_i3 on motionobjects(id);";
                    cmd.ExecuteNonQuery();
                }

                if (!this.TableExist(
                    "moembeddings",
                    conn))
                {
                    // feat1 and feat2 hold the two halves of an embedding; BuildQuery compares
                    // each against the matching half of the pattern.
                    cmd.CommandText =
                        "create table moembeddings " +
                        "(timestmp bigint, moid varchar(40), feat1 real array, feat2 real array) partition by range (timestmp);";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "create index me_i1 on moembeddings(moid);";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "create index me_i2 on moembeddings(timestmp);";
                    cmd.ExecuteNonQuery();
                }
            }

            return true;
        }
        catch (PostgresException ex)
        {
            DiagnosticsHub.Current?.LogException(ex, $"Create PostgreSQL DB tables");
            // SQLSTATE 58P01 gets an extra hint linking it to the cube extension step.
            if (ex.SqlState == "58P01")
            {
                DiagnosticsHub.Current?.LogError(
                    "Unable to create CUBE EXTENSION. Check if the 'postgresql-contrib' package is installed");
            }

            return false;
        }
        catch (Exception ex)
        {
            DiagnosticsHub.Current?.LogException(ex, "");

            return false;
        }
    }

    /// <summary>
    /// The lookup is case-insensitive and covers every non-system schema: both sides are
    /// upper-cased, so motionobjects matches MOTIONOBJECTS. A query error is logged and reported as
    /// absent, which makes CreateDBTables try to create the table.
    /// </summary>
    private bool TableExist(
        string tableName,
        NpgsqlConnection connection)
    {
        var commandText = string.Empty;
        try
        {
            using (var cmd = new NpgsqlCommand(
                commandText,
                connection))
            {
                cmd.CommandText =
                    "SELECT table_name " +
                    "FROM information_schema.tables" +
                    " WHERE table_schema NOT IN ('information_schema','pg_catalog')" +
                    " AND upper(table_name)=@tableName;";
                cmd.Parameters.AddWithValue("@tableName", tableName.ToUpper());
                using (var reader = cmd.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }
        catch (Exception ex)
        {
            DiagnosticsHub.Current?.LogException(
                ex,
                "Face PostgreDB: failed to check the existence of the table " + tableName);
        }

        return false;
    }
}
