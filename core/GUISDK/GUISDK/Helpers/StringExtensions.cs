using System;
using System.IO;

namespace GUISDK.Helpers
{
    public static class StringExtensions
    {
        /// <summary>True when the text holds a character a path can't hold.</summary>
        public static bool HasInvalidPathCharacters(this string text)
        {
            return text.IndexOfAny(Path.GetInvalidPathChars()) >= 0;
        }

        /// <summary>True when the text holds a character a file name can't hold (a user's name names the files of the user's settings).</summary>
        public static bool IsContainsInvalidCharacters(this string text)
        {
            return text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
        }
    
        /// <summary>True when the text holds the value, whatever their case (culture-invariant); a null text holds nothing.</summary>
        public static bool ContainsInvariantIgnoreCase(this string text, string value)
        {
            return text != null && text.IndexOf(value ?? string.Empty, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }
    }
}
