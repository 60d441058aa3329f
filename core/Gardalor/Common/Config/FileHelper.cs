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

        /// <summary>Deletes the file; a file that can't be deleted (in use, no right) is left and logged.</summary>
        public static void TryDeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (IOException exception)
            {
                LoggerFactory.LogException(exception, "The file could not be deleted: " + path);
            }
            catch (System.UnauthorizedAccessException exception)
            {
                LoggerFactory.LogException(exception, "The file could not be deleted: " + path);
            }
        }
    }
}
