using System.Collections.Generic;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>
    /// Puts the product's own outside systems into the storage: a program subscribes the settings
    /// panel factory it has for a kind of system, and the system of that kind becomes available.
    /// </summary>
    public class ExternalSystemInitializer
    {
        private readonly ExternalSystemStorage _externalSystemStorage;
        private readonly Dictionary<string, ExternalSystemInfo> _systemsByKind = new Dictionary<string, ExternalSystemInfo>
        {
            { ManualMirroringExternalSystemInfo.KindName, new ManualMirroringExternalSystemInfo() }
        };

        public ExternalSystemInitializer(ExternalSystemStorage externalSystemStorage)
        {
            _externalSystemStorage = externalSystemStorage;
        }

        public void Subscribe(string kindName, IExternalSystemSettingsControlFactory settingsControlFactory)
        {
            _externalSystemStorage.Register(_systemsByKind[kindName], settingsControlFactory);
        }
    }
}
