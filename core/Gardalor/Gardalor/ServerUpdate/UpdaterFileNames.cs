namespace Gardalor.ServerUpdate
{
    /// <summary>The files of a full update set that update the clients along with a server.</summary>
    public static class UpdaterFileNames
    {
        public const string ClientUpdateInstallerFileName = "ClientUpdateInstaller.exe";

        public const string ClientUpdateX64InstallerFileName = "ClientUpdateInstaller_x64.exe";
    }
}
