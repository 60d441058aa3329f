using System;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace Gardalor.Config
{
    /// <summary>A server of the system as the config describes it.</summary>
    public class SecServer
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        /// <summary>The server's host; kept in ServerNetworkInfo.</summary>
        public string Ip
        {
            get { return ServerNetworkInfo.Ip; }
            set { ServerNetworkInfo.Ip = value; }
        }

        /// <summary>The server's HTTP port; kept in ServerNetworkInfo.</summary>
        public int Port
        {
            get { return ServerNetworkInfo.Port; }
            set { ServerNetworkInfo.Port = value; }
        }

        public ServerNetworkInfo ServerNetworkInfo { get; set; } = new ServerNetworkInfo();

        public bool IsReplicationServer { get; set; }

        /// <summary>The server runs video analytics for other servers.</summary>
        public bool IsVideoAnalyticsServerRole { get; set; }

        public bool IsVideoAnalyticsServer()
        {
            return IsVideoAnalyticsServerRole;
        }

        /// <summary>What the server reported of the platform it runs on.</summary>
        public PlatformInformation PlatformInformation { get; set; }

        /// <summary>The parameters of the server's licence.</summary>
        public LicParams LicParams { get; set; } = new LicParams();

        public ServerLocation GetServerLocation()
        {
            return new ServerLocation(ServerNetworkInfo);
        }

        public ServerUrls GetServerUrls(NetworkProtocol protocol)
        {
            return new ServerUrls(GetServerLocation(), protocol);
        }

        public string GetServerUrl(NetworkProtocol protocol = NetworkProtocol.Http)
        {
            return GetServerLocation().GetServerUrl(protocol);
        }
    }
}
