using System.IO;

namespace Gardalor.Util
{
    /// <summary>Whole-file reads and writes under the names the server's parts call them (Common.Config.FileHelper does the work).</summary>
    public static class FileHelper
    {
        public static bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>A file or a folder stands at the path.</summary>
        public static bool PathExists(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }

        public static byte[] ReadAllBytes(string path)
        {
            return global::Common.Config.FileHelper.ReadAllBytes(path);
        }

        public static void WriteAllBytes(string path, byte[] bytes)
        {
            global::Common.Config.FileHelper.WriteAllBytes(path, bytes);
        }

        public static void TryDeleteFile(string path)
        {
            global::Common.Config.FileHelper.TryDeleteFile(path);
        }
    }
}
