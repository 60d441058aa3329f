/// <summary>Where the search's PostgreSQL database is: server, account and database name.</summary>
internal class DatabaseConfig
{
    public const string ModbDatabase = "modb";

    /// <summary>The database every PostgreSQL server has, for work outside modb (making it).</summary>
    public const string MaintenanceDatabase = "postgres";

    public string IpAddr { get; private set; }

    public int Port { get; private set; }

    public string Username { get; private set; }

    public string Password { get; private set; }

    public string Database { get; private set; }

    /// <summary>The motion objects database (modb) on the server.</summary>
    public static DatabaseConfig Create(string ipAddr, int port, string username, string password)
    {
        var config = CreateWithoutDatabase(ipAddr, port, username, password);
        config.Database = ModbDatabase;
        return config;
    }

    public static DatabaseConfig CreateWithoutDatabase(string ipAddr, int port, string username, string password)
    {
        return new DatabaseConfig { IpAddr = ipAddr, Port = port, Username = username, Password = password, Database = MaintenanceDatabase };
    }
}
