using System;
using System.Linq;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// Usage tracking of the config storage's entry points (which external commands and exports are used)
/// and of the multi-server config a server holds: written to the config storage's log.
/// </summary>
internal static class Tracker
{
    private static readonly IMcLogger Logger = LoggerFactory.GetLogger("ConfigStorage_Usage");

    public static void Track(string name, string[] values)
    {
        Logger.LogDebug(name + (values.Length == 0 ? string.Empty : ": " + string.Join(", ", values)));
    }

    public static void TrackEvent(string name, string[] values)
    {
        Track(name, values);
    }

    public static void WriteDebugTrace(string name)
    {
        Logger.LogDebug(name);
    }

    public static void LogMultiServerInfo(CommonConfig config)
    {
        if (config != null)
        {
            Loggers.ConfigLogger.LogInfo(string.Format("Config {0} (revision {1}): servers {2}", config.Name, config.RevId,
                string.Join(", ", config.Servers.Select(server => server.Id + " " + server.Name))));
        }
    }
}
