using System;

namespace Gardalor.Config
{
    /// <summary>
    /// Reads the common config as the server at the given address (the host and port it listens on)
    /// sees it: this server is the config's server with that address.
    /// </summary>
    public class SingleServerConfigReader : ISingleServerConfigReader
    {
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly string _host;
        private readonly int _port;

        /// <summary>A reader of a program that runs no server (the client binds one): it has no config and names no server.</summary>
        public SingleServerConfigReader()
        {
        }

        public SingleServerConfigReader(ICommonConfigReader commonConfigReader, string host, int port)
        {
            _commonConfigReader = commonConfigReader;
            _host = host;
            _port = port;
        }

        public Guid TryGetServerId()
        {
            SingleServerConfig config = TryGetSingleServerConfig();
            SecServer server = config == null ? null : config.Config.GetServer(_host, _port);
            return server == null ? Guid.Empty : server.Id;
        }

        public SingleServerConfig TryGetSingleServerConfig()
        {
            if (_commonConfigReader == null)
            {
                return null;
            }
            try
            {
                return new SingleServerConfig { Config = _commonConfigReader.GetCommonConfig() };
            }
            catch (CommonConfigNotFoundException)
            {
                return null;
            }
        }
    }
}
