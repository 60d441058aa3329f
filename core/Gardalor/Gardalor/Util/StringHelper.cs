using System.IO;

namespace Gardalor.Util
{
    /// <summary>
    /// Checks on strings that name things.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>Whether the string names an existing file; an empty string names none.</summary>
        public static bool FileExists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }
    }
}
