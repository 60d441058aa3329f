using System;

/// <summary>
/// How and from where the program runs.
/// </summary>
public static class ApplicationMode
{
    /// <summary>The folder the program's files are in.</summary>
    public static string GetMainDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
    }

    /// <summary>The program's configuration file.</summary>
    public static string GetConfigFileFullPath()
    {
        return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
    }

    /// <summary>A temporal archive is one the server keeps only for a while; this server keeps a normal archive.</summary>
    public static bool IsTemporalArchiveMode()
    {
        return false;
    }

    /// <summary>Whether the server's services run in this program: the headless server runs them itself.</summary>
    public static bool IsServiceAvailable
    {
        get { return true; }
    }

    /// <summary>Always false: this is the on-premise program, not the cloud deployment.</summary>
    public static bool IsCloudVersion()
    {
        return false;
    }

    /// <summary>The model the server reports itself as to outside systems: the program's name.</summary>
    public static string GetModelName()
    {
        return System.Reflection.Assembly.GetEntryAssembly()?.GetName().Name ?? "Server";
    }
}
