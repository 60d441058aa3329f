using System;

namespace Gardalor.CloudIntegration.DataTransferObjects
{
    public class SystemServerInformation
    {
        public Guid ServerGuid { get; set; }
    }
}
