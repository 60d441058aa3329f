using System;
using System.IO;

/// <summary>
/// File access of the disk archive that reports failure in its result instead of throwing.
/// </summary>
internal static class FileHelper
{
    public static bool FileExists(string path) => File.Exists(path);

    /// <summary>Whether the file exists; false also when the path can't be checked.</summary>
    public static bool FileExists2(string path)
    {
        try
        {
            return File.Exists(path);
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>The file's bytes, or null when it is missing or can't be read.</summary>
    public static byte[] ReadAllBytes(string path)
    {
        try
        {
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }
        catch (IOException)
        {
            return null;
        }
    }

    public static byte[] ReadFileBytes(string path) => File.ReadAllBytes(path);

    /// <summary>Writes the file whole; false when it can't be written.</summary>
    public static bool WriteAllBytes(string path, byte[] bytes)
    {
        try
        {
            File.WriteAllBytes(path, bytes);
            return true;
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Could not write " + path);
            return false;
        }
    }

    public static void DeleteFile(string path)
    {
        try
        {
            File.Delete(path);
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Could not delete " + path);
        }
    }
}
