using System;
using Gardalor.Config.Services;

namespace Gardalor.Config
{
    /// <summary>
    /// The archive service the system keeps episodes in: whether it is used, where it is and the
    /// credentials it takes.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ArchiveServiceSettings
    {
        public bool IsArchiveServiceEnabled { get; set; }

        public string ArchiveServiceUrl { get; set; }

        public BasicAuthorizationCredentials Credential { get; set; } = new BasicAuthorizationCredentials();
    }
}
