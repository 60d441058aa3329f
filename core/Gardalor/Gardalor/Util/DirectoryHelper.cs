using System;
using System.IO;

namespace Gardalor.Util
{
    /// <summary>
    /// Copies and deletes whole folders, reporting failure instead of throwing.
    /// </summary>
    public static class DirectoryHelper
    {
        public static bool TryCopyDirectory(string sourceFolder, string targetFolder)
        {
            try
            {
                string source = Path.GetFullPath(sourceFolder);
                string target = Path.GetFullPath(targetFolder);
                foreach (string folder in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                {
                    if (!folder.StartsWith(target, StringComparison.OrdinalIgnoreCase))
                    {
                        Directory.CreateDirectory(target + folder.Substring(source.Length));
                    }
                }
                Directory.CreateDirectory(target);
                foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    if (!file.StartsWith(target, StringComparison.OrdinalIgnoreCase))
                    {
                        File.Copy(file, target + file.Substring(source.Length), true);
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "Could not copy " + sourceFolder + " to " + targetFolder);
                return false;
            }
        }

        public static bool TryDeleteDirectoryWithFiles(string folder)
        {
            try
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
                return true;
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "Could not delete " + folder);
                return false;
            }
        }
    
        /// <summary>The bytes of the folder's files, with its subfolders' when recursive.</summary>
        public static long GetDirectorySize(string folder, bool recursive)
        {
            var directory = new DirectoryInfo(folder);
            long size = 0;
            foreach (FileInfo file in directory.GetFiles("*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                size += file.Length;
            }
            return size;
        }
    }
}
