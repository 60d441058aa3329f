using System;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using Newtonsoft.Json;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Where a server answers: its local URL and, when it has one, its external URL, and the server's id
    /// when known. Two ServerUrls are equal when both URLs are.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerUrls
    {
        public ServerUrls(string localUrl)
            : this(localUrl, string.Empty)
        {
        }

        public ServerUrls(string localUrl, Guid serverId)
            : this(localUrl, string.Empty)
        {
            ServerId = serverId;
        }

        public ServerUrls(string localUrl, string externalUrl)
        {
            LocalUrl = (localUrl ?? string.Empty).TrimEnd('/');
            ExternalUrl = (externalUrl ?? string.Empty).TrimEnd('/');
        }

        /// <summary>The entry points of a system: the first is the local URL, a second the external one.</summary>
        public ServerUrls(string[] entryPoints)
            : this(entryPoints.Length > 0 ? entryPoints[0] : string.Empty, entryPoints.Length > 1 ? entryPoints[1] : string.Empty)
        {
        }

        /// <summary>The location's local and external URLs of the given protocol.</summary>
        public ServerUrls(ServerLocation location, NetworkProtocol protocol)
            : this(location.GetServerUrl(protocol), location.GetExternalServerUrl(protocol))
        {
        }

        /// <summary>The form the wire (RequestSerializer) reads back.</summary>
        [JsonConstructor]
        private ServerUrls(string localUrl, string externalUrl, Guid serverId)
            : this(localUrl, externalUrl)
        {
            ServerId = serverId;
        }

        /// <summary>No address.</summary>
        public static ServerUrls Empty => new ServerUrls(string.Empty);

        public string LocalUrl { get; }

        public string ExternalUrl { get; }

        public Guid ServerId { get; }

        public bool IsAllUrlsEmpty()
        {
            return string.IsNullOrEmpty(LocalUrl) && string.IsNullOrEmpty(ExternalUrl);
        }

        /// <summary>True when the local URL names this machine's loopback host.</summary>
        public bool IsLocalHost()
        {
            return UrlHelper.IsLocalHostUrl(LocalUrl);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ServerUrls;
            return other != null
                && string.Equals(LocalUrl, other.LocalUrl, StringComparison.OrdinalIgnoreCase)
                && string.Equals(ExternalUrl, other.ExternalUrl, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(LocalUrl) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ExternalUrl);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(ExternalUrl) ? LocalUrl : LocalUrl + " (" + ExternalUrl + ")";
        }
    }
}
