namespace Gardalor.ServerUpdate
{
    /// <summary>What went wrong in updating a server; the names of no error share one value.</summary>
    public enum ServerUpdateErrors
    {
        None,
        NoError = None,
        NoErrors = None,
        ServerWriteError,
        UseSvnCopyOfServerError,
        ServerStartError,
        ServerStopError,
        ServerUnexceptedAppExit,
        BackupError,
        ContentPackageCorruptedError
    }
}
