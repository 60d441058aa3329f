using System;

namespace Gardalor.CloudIntegration.DataTransferObjects
{
    /// <summary>The cloud service's record of a connected system.</summary>
    public class SystemInformation
    {
        /// <summary>The id the cloud gave the system when it was connected.</summary>
        public Guid SystemId { get; set; }
    }
}
