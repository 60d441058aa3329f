using System.ComponentModel;

/// <summary>Where the program runs.</summary>
internal static class ServerInstanceCheck
{
    /// <summary>Whether the code runs in a designer rather than in the program.</summary>
    public static bool IsDesigner()
    {
        return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }
}
