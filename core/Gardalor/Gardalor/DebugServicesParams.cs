using System.Configuration;

namespace Gardalor
{
    /// <summary>
    /// Where the server finds the services that run beside it.
    /// </summary>
    public class DebugServicesParams
    {
        private const int DefaultArchiveEpisodesAgentPort = 8093;

        /// <summary>The local port of the archive episodes agent ("ArchiveEpisodesAgentPort" setting).</summary>
        public int ArchiveEpisodesAgentPort { get; set; } =
            int.TryParse(ConfigurationManager.AppSettings["ArchiveEpisodesAgentPort"], out int port) ? port : DefaultArchiveEpisodesAgentPort;
    }
}
