/*
 * Checks and cleans file names. One check allows only a whitelist of characters, while the cleaner
 * and the validator use Path.GetInvalidFileNameChars.
 */
using System;
using System.IO;
using System.Linq;

public static class FileNameUtils
{
    /// <summary>
    /// Returns true at the first character that is not a letter, digit, underscore, hyphen, dot or
    /// space. An empty string returns false, and "a/b" returns true.
    /// </summary>
    public static bool HasUnsafeCharacters(string name)
    {
        foreach (char c in name)
        {
            bool isLetterOrDigit = char.IsLetter(c) || char.IsDigit(c);
            bool isAllowedSymbol = "_-. ".Contains(c.ToString());
            if (!isLetterOrDigit && !isAllowedSymbol)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps the remaining characters in their original order, so "a:b" becomes "ab" on Windows.
    /// </summary>
    public static string RemoveInvalidFileNameChars(string oldFileName)
    {
        char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
        string cleanName = string.Empty;
        for (int i = 0; i < oldFileName.Length; i++)
        {
            if (!invalidFileNameChars.Contains(oldFileName[i]))
            {
                cleanName += oldFileName[i];
            }
        }
        return cleanName;
    }

    /// <summary>
    /// Returns true only for a non-empty path that contains no forbidden character.
    /// </summary>
    public static bool IsValidFileName(string path)
    {
        return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
    }
}
