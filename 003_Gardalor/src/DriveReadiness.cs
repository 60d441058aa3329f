using System.IO;

/// <summary>
/// Whether a drive is ready, waiting at most a time limit for a drive that hangs.
/// </summary>
internal static class DriveReadiness
{
    public static bool GetReadyStateBound(DriveInfo driveInfo, int timeoutMs) => DriveHelper.IsMounted(driveInfo, timeoutMs);
}
