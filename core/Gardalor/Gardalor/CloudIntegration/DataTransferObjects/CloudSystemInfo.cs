using System;

namespace Gardalor.CloudIntegration.DataTransferObjects
{
    /// <summary>A system the account reaches through the cloud.</summary>
    public class CloudSystemInfo
    {
        public string Name { get; set; }

        public string ServerUrl { get; set; }

        /// <summary>The server the cloud connects to; Guid.Empty when not known.</summary>
        public Guid ConnectionServerId { get; set; }
    }
}
