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

        /// <summary>The server's HTTPS port; kept in ServerNetworkInfo.</summary>
        public int SslPort
        {
            get { return ServerNetworkInfo.SslPort; }
            set { ServerNetworkInfo.SslPort = value; }
        }

        public ServerNetworkInfo ServerNetworkInfo { get; set; } = new ServerNetworkInfo();

        /// <summary>The IANA id of the server's time zone; null for the zone of the machine it runs on.</summary>
        public string TimeZoneId { get; set; }

        /// <summary>The standby server takes over the channels of every server at once, not one server's.</summary>
        public bool UseConstantReservation { get; set; }

        /// <summary>The standby server takes over a failed server's channels without waiting.</summary>
        public bool UseFastReservation { get; set; }

        public bool IsReplicationServer { get; set; }

        /// <summary>When the server, as a replication server, copies the archive.</summary>
        public ReplicationSheduler ReplicationSheduler { get; set; } = new ReplicationSheduler();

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
