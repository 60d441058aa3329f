/*
 * Turns a DatabaseConfig into open Npgsql connections. OpenConnection builds a key=value
 * connection string from the config fields and opens it. If opening fails, it logs a message
 * chosen by exception type and rethrows, so callers still receive the original exception.
 * CloseConnection instead swallows close errors after a debug log.
 */
using System.Net.Sockets;
using Npgsql;

internal class PostgresConnectionFactory
{
    private readonly DatabaseConfig _configConnection;

    public PostgresConnectionFactory(DatabaseConfig config)
    {
        this._configConnection = config;
    }

    public DatabaseConfig Config => this._configConnection;

    public NpgsqlConnection OpenConnection()
    {
        var connectionString = this.BuildConnectionString();
        try
        {
            var connection = new NpgsqlConnection(connectionString);
            connection.Open();
            return connection;
        }
        catch (PostgresException ex)
        {
            // PostgreSQL server errors are described from their SQLSTATE; socket errors point at
            // the host address or a stopped server.
            DiagnosticsHub.Current?.LogException(
                ex, 
                "Connect to PostgreSQL DB: " + ex.SqlState.ErrorCodeDescription());
            throw;
        }
        catch (SocketException ex)
        {
            DiagnosticsHub.Current?.LogException(ex, "Connect to PostgreSQL DB: Wrong IP address or server is not running");
            throw;
        }
        catch (System.Exception ex)
        {
            DiagnosticsHub.Current?.LogException(ex, "Connect to PostgreSQL DB: OPEN DATABASE GENERAL EXCEPTION");
            throw;
        }
    }

    /// <summary>
    /// Callers get no signal that closing failed; only a debug message is logged.
    /// </summary>
    public static void CloseConnection(NpgsqlConnection connection)
    {
        try
        {
            connection.Close();
        }
        catch (System.Exception ex)
        {
            DiagnosticsHub.Current?.LogDebug(ex.Message + "Cannot close DB connection");
        }
    }

    /// <summary>
    /// For example, port 5432 and database modb produce a string containing Port=5432 and
    /// Database=modb, in the fixed order shown.
    /// </summary>
    public string BuildConnectionString()
    {
        return string.Format(
            "Host={0};Port={1};Username={2};Password={3};Database={4}",
            this._configConnection.IpAddr,
            this._configConnection.Port,
            this._configConnection.Username,
            this._configConnection.Password,
            this._configConnection.Database);
    }
}
