using System;
using System.IO;
using System.Threading.Tasks;

/// <summary>
/// Checks on drives that may hang (a lost network drive), each with a time limit.
/// </summary>
public static class DriveHelper
{
    /// <summary>Whether the drive answers as ready within the time limit.</summary>
    public static bool IsMounted(DriveInfo drive, int timeoutMs)
    {
        Task<bool> check = Task.Run(() =>
        {
            try
            {
                return drive.IsReady;
            }
            catch (Exception)
            {
                return false;
            }
        });
        return check.Wait(timeoutMs) && check.Result;
    }
}
