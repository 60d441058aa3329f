using System.Collections.Generic;
using System.Linq;
using Dalledor.Verify;

namespace Dalledor.Setup.Settings
{
    /// <summary>Settings registered by namespace ("Kernel.VideoChannel0.Decision") and name.</summary>
    public sealed class SettingRepository
    {
        private readonly Dictionary<string, List<IGeneralSetting>> _namespaces = new Dictionary<string, List<IGeneralSetting>>();

        /// <summary>The setting of this name in the namespace; throws when there is none.</summary>
        public IGeneralSetting this[string nameSpace, string name]
        {
            get
            {
                var setting = _namespaces.TryGetValue(nameSpace, out var list) ? list.FirstOrDefault(s => s.Name == name) : null;
                if (setting == null)
                    throw new KeyNotFoundException($"No setting '{name}' in '{nameSpace}'.");
                return setting;
            }
        }

        public IEnumerable<string> GetNamespaces() => _namespaces.Keys;

        public IReadOnlyList<IGeneralSetting> GetParameters(string nameSpace) =>
            _namespaces.TryGetValue(nameSpace, out var list) ? list : new List<IGeneralSetting>();

        /// <summary>Registers a setting; one of the same name in the namespace is replaced.</summary>
        public void RegisterParameter(string nameSpace, IGeneralSetting setting)
        {
            Argument.IsNotNull(setting, nameof(setting));
            if (!_namespaces.TryGetValue(nameSpace, out var list))
                _namespaces[nameSpace] = list = new List<IGeneralSetting>();
            list.RemoveAll(s => s.Name == setting.Name);
            list.Add(setting);
        }

        public void UnregisterParameter(string nameSpace, IGeneralSetting setting)
        {
            if (_namespaces.TryGetValue(nameSpace, out var list))
                list.Remove(setting);
        }

        /// <summary>Removes a namespace with its settings; throws when it is not registered.</summary>
        public void UnregisterParameters(string nameSpace)
        {
            if (!_namespaces.Remove(nameSpace))
                throw new KeyNotFoundException($"No settings namespace '{nameSpace}'.");
        }
    }
}
