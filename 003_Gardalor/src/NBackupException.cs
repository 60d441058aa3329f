using System;
using Gardalor.Archiving.DatabaseBackup;

/// <summary>
/// The database server's backup tool (nbackup) failed, or the server refused a file in a way that
/// needs it; the tool's output and what the error is (a missing level or delta, a system call error).
/// </summary>
internal class NBackupException : Exception
{
    public NBackupException(string message, string output, string errorOutput) : this(message, null, output, errorOutput)
    {
    }

    public NBackupException(string message, Exception innerException, string output, string errorOutput)
        : base(message + (string.IsNullOrEmpty(errorOutput) ? string.Empty : ": " + errorOutput.Trim()), innerException)
    {
        Output = output;
        ErrorOutput = errorOutput;
        ErrorType = Classify((output ?? string.Empty) + " " + (errorOutput ?? string.Empty));
    }

    public string Output { get; }

    public string ErrorOutput { get; }

    public BackupErrorType ErrorType { get; }

    private static BackupErrorType Classify(string text)
    {
        string lower = text.ToLowerInvariant();
        if (lower.Contains(".delta"))
        {
            return BackupErrorType.DeltaMissing;
        }
        if (lower.Contains("level") && (lower.Contains("not found") || lower.Contains("missing")))
        {
            return BackupErrorType.LevelMissing;
        }
        if (lower.Contains("winapi") || lower.Contains("createfile") || lower.Contains("system call"))
        {
            return BackupErrorType.WinApiError;
        }
        return BackupErrorType.Unknown;
    }
}
