using Gardalor.Server;

namespace Configurator.ServerUpdate
{
    /// <summary>A common installer unpacked: the update's version and edition, and the edition installed here.</summary>
    internal class UpdateUnpackedEventArgs
    {
        public UpdateUnpackedEventArgs(string updateVersion, ServerEditions updateServerEdition, ServerEditions currentServerEdition)
        {
            UpdateVersion = updateVersion;
            UpdateServerEdition = updateServerEdition;
            CurrentServerEdition = currentServerEdition;
        }

        public string UpdateVersion { get; }

        public ServerEditions UpdateServerEdition { get; }

        public ServerEditions CurrentServerEdition { get; }
    }
}
