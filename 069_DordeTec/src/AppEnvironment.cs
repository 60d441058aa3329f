using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Gardalor;

/// <summary>
/// The shell's environment: its folders, its edition (the Edition app setting: Demo or
/// InternationalDemo for the demo builds, else the full version), its start modes and the user's
/// region.
/// </summary>
public static class AppEnvironment
{
    private const string FirstLaunchMarker = "DordeTec.launched";

    public static bool IsStandaloneMode { get; set; }

    public static string GetExecutablePath()
    {
        return Process.GetCurrentProcess().MainModule?.FileName ?? typeof(AppEnvironment).Assembly.Location;
    }

    public static string GetBaseDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    public static string GetStartupPath()
    {
        return GetBaseDirectory();
    }

    public static string GetProgramPath()
    {
        return GetBaseDirectory();
    }

    public static string GetApplicationDirectory()
    {
        return GetBaseDirectory();
    }

    /// <summary>The folder of the shell's own state files: the local server's data folder.</summary>
    public static string GetConfigDirectory()
    {
        return AppDataPaths.DataFolder;
    }

    /// <summary>The program's title, which its process is found by (its executable's name).</summary>
    public static string GetApplicationTitle()
    {
        return Path.GetFileNameWithoutExtension(GetExecutablePath());
    }

    public static bool IsDemoVersion()
    {
        return ConfigurationManager.AppSettings["Edition"] == "Demo";
    }

    public static bool IsInternationalDemoVersion()
    {
        return ConfigurationManager.AppSettings["Edition"] == "InternationalDemo";
    }

    /// <summary>True on the first start on this machine: the marker it leaves is not there yet.</summary>
    public static bool IsFirstLaunch()
    {
        string marker = Path.Combine(GetConfigDirectory(), FirstLaunchMarker);
        if (File.Exists(marker))
            return false;
        Directory.CreateDirectory(GetConfigDirectory());
        File.WriteAllText(marker, DateTime.UtcNow.ToString("o"));
        return true;
    }

    /// <summary>Started with -hidden: no tray icon is shown.</summary>
    public static bool IsHiddenMode()
    {
        return CommandLineArgs.Create()?.HasFlag("hidden") == true;
    }

    /// <summary>Started with -selfpackage (installed as a self-contained package): its windows stay on screen.</summary>
    public static bool IsSelfPackage()
    {
        return CommandLineArgs.Create()?.HasFlag("selfpackage") == true;
    }

    /// <summary>Several server instances on one machine (the Multiserver app setting).</summary>
    public static bool IsMultiserverEnabled()
    {
        return string.Equals(ConfigurationManager.AppSettings["Multiserver"], "true", StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsRussianCis()
    {
        return Array.IndexOf(new[] { "RU", "BY", "KZ", "KG", "AM", "AZ", "MD", "TJ", "UZ" }, RegionInfo.CurrentRegion.TwoLetterISORegionName) >= 0;
    }

    public static bool IsNonRussianNonEnglish()
    {
        string region = RegionInfo.CurrentRegion.TwoLetterISORegionName;
        return !IsRussianCis() && region != "US" && region != "GB";
    }
}
