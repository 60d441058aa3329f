using System.Text.RegularExpressions;

namespace Gardalor.Config
{
    /// <summary>
    /// A resolution as lists show it, "W x H"; text after the size (such as the aspect ratio) is ignored
    /// when it is read back.
    /// </summary>
    public static class ResolutionConverter
    {
        private static readonly Regex SizePattern = new Regex(@"^\s*(\d+)\s*[xX]\s*(\d+)");

        public static string ToDisplayString(Resolution resolution)
        {
            return resolution == null ? null : resolution.Width + " x " + resolution.Height;
        }

        /// <summary>The resolution the text starts with; null when it starts with none.</summary>
        public static Resolution FromDisplayString(string text)
        {
            Match match = text == null ? Match.Empty : SizePattern.Match(text);
            return match.Success ? new Resolution(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value)) : null;
        }

        public static Resolution ToVideoResolution(this string text)
        {
            return FromDisplayString(text);
        }
    }
}
