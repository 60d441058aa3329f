using System.Linq;
using System.Text;

namespace PlateRecognition.Client.Common
{
    internal static class PlateNumberHelper
    {
        public static string RemoveSpaces(string plateNumber)
        {
            return new string(plateNumber.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// The plate text laid out by the engine's format: each space of the format is a space between
        /// the plate's characters, each other format character stands for the next plate character
        /// ("A123BC" with "# ### ##" gives "A 123 BC"). Without a format, or when the format doesn't
        /// fit the text, the text is given as it is.
        /// </summary>
        public static string GetFormattedPlateString(string plateText, string plateTextFormat)
        {
            if (string.IsNullOrEmpty(plateTextFormat) || plateTextFormat.Count(c => c != ' ') != plateText.Length)
            {
                return plateText;
            }

            var formatted = new StringBuilder();
            int next = 0;
            foreach (char formatChar in plateTextFormat)
            {
                formatted.Append(formatChar == ' ' ? ' ' : plateText[next++]);
            }
            return formatted.ToString();
        }
    }
}
