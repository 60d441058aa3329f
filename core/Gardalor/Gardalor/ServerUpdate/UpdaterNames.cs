namespace Gardalor.ServerUpdate
{
    /// <summary>The name of the program that installs an update on a server.</summary>
    public static class UpdaterNames
    {
        public const string UpdaterName = UtilitiesFileNames.Gardalor_Updater;
    }
}
