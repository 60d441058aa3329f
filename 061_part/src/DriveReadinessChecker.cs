using System.IO;
using System.Threading.Tasks;

/// <summary>Whether a drive answers within the time given (a network drive may hang): ready, and usable (ready and not a CD).</summary>
internal static class DriveReadinessChecker
{
    public static bool IsReady(DriveInfo drive, int timeoutMs)
    {
        Task<bool> check = Task.Run(() => drive.IsReady);
        return check.Wait(timeoutMs) && check.Result;
    }

    public static bool IsUsable(DriveInfo drive, int timeoutMs)
    {
        return drive.DriveType != DriveType.CDRom && IsReady(drive, timeoutMs);
    }
}
