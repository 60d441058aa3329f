using System.Drawing;

namespace DordeTec.Properties
{
    /// <summary>The shell's pictures: its tray icon is the program's own icon.</summary>
    internal static class Resources
    {
        public static Icon Brirarel => Icon.ExtractAssociatedIcon(AppEnvironment.GetExecutablePath());
    }
}
