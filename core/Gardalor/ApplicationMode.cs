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
}
