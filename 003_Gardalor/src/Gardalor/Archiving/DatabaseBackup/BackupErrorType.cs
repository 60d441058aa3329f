/*
 * Internal enum of backup error kinds; Unknown is first, so it is the zero default.
 */
namespace Gardalor.Archiving.DatabaseBackup
{
    internal enum BackupErrorType
    {
        Unknown,
        LevelMissing,
        DeltaMissing,
        WinApiError,
    }

}
