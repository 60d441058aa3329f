using System.IO;

namespace Common.Config
{
    /// <summary>Whole-file reads and writes that tolerate missing files and folders.</summary>
    public static class FileHelper
    {
        /// <summary>Writes the bytes, creating the file's folder first.</summary>
        public static void WriteAllBytes(string path, byte[] bytes)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>The file's bytes, or null when there is no such file.</summary>
        public static byte[] ReadAllBytes(string path)
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
    }
}
