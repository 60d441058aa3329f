using System.Text.RegularExpressions;

namespace Gardalor.Config
{
    public static class XBase
    {
        /// <summary>The frame size a name such as "R1920x1080" (a VideoResolutions value) carries; null when it carries none.</summary>
        public static Resolution ResAsResolution(string resolutionName)
        {
            Match match = Regex.Match(resolutionName ?? string.Empty, @"(\d+)\s*[xX]\s*(\d+)");
            return match.Success ? new Resolution(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value)) : null;
        }
    }
}
