using System.IO;

/// <summary>A special version is a build made for one customer: it has the file SpecialVersion beside the program.</summary>
public static class SpecialVersionChecker
{
    public static bool IsSpecialVersion()
    {
        return File.Exists(Path.Combine(ApplicationMode.GetMainDirectory(), "SpecialVersion"));
    }
}
