using System;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>An outside system that persons can be synchronized from: its id and its name.</summary>
    public class ExternalSystemInfo
    {
        private readonly Guid _systemId;
        private readonly string _systemName;

        public ExternalSystemInfo(Guid systemId, string systemName)
        {
            _systemId = systemId;
            _systemName = systemName;
        }

        public Guid GetSystemId()
        {
            return _systemId;
        }

        public string GetSystemName()
        {
            return _systemName;
        }
    }
}
