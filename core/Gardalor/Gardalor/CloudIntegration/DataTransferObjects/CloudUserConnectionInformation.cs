using System.Collections.Generic;

namespace Gardalor.CloudIntegration.DataTransferObjects
{
    /// <summary>
    /// What the cloud service tells about a signed-in account: the login on the servers, the systems it
    /// reaches through the cloud and, for peer access, its main server.
    /// </summary>
    public class CloudUserConnectionInformation
    {
        public string ServerLogin { get; set; }

        /// <summary>The password hash the servers check for ServerLogin.</summary>
        public string PasswordHash { get; set; }

        /// <summary>The URL of the server the account signed in through.</summary>
        public string ServerUrl { get; set; }

        public List<CloudSystemInfo> SystemsInformation { get; set; } = new List<CloudSystemInfo>();

        public MainServerConnectionInformation MainServerConnectionInformation { get; set; }
    }
}
