using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;

/// <summary>
/// The server's start settings, read from the appSettings of its settings file (Server.exe.config):
/// DataFolder, the Address and Port the request host listens on (127.0.0.1 and 8080 when not set) and
/// PluginsFolder. Relative folders are taken from the program's folder.
/// </summary>
public class ServerStartSettings
{
    public const string DefaultAddress = "127.0.0.1";
    public const int DefaultPort = 8080;

    public string DataFolder { get; set; }

    public string Address { get; set; }

    public int Port { get; set; }

    public string PluginsFolder { get; set; }

    private static ServerStartSettings _current;

    /// <summary>The settings the server runs with: read from its settings file on first use.</summary>
    public static ServerStartSettings Current
    {
        get { return _current ?? (_current = Read()); }
        set { _current = value; }
    }

    public static ServerStartSettings Read()
    {
        return Read(ConfigurationManager.AppSettings, AppDomain.CurrentDomain.BaseDirectory);
    }

    public static ServerStartSettings Read(NameValueCollection appSettings, string baseFolder)
    {
        string port = appSettings["Port"];
        return new ServerStartSettings
        {
            DataFolder = Path.GetFullPath(Path.Combine(baseFolder, appSettings["DataFolder"] ?? "Data")),
            Address = string.IsNullOrEmpty(appSettings["Address"]) ? DefaultAddress : appSettings["Address"],
            Port = string.IsNullOrEmpty(port) ? DefaultPort : int.Parse(port, CultureInfo.InvariantCulture),
            PluginsFolder = Path.GetFullPath(Path.Combine(baseFolder, appSettings["PluginsFolder"] ?? "Plugins"))
        };
    }
}
