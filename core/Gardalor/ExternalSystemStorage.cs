using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ExternalSystemSync;

/// <summary>
/// The settings of the outside systems the servers synchronize with (kept by the configurator while
/// it edits a config): the known systems in the order they were registered, each with the factory of
/// its settings panel.
/// </summary>
public class ExternalSystemStorage : IExternalSystemStorage
{
    private readonly List<KeyValuePair<ExternalSystemInfo, IExternalSystemSettingsControlFactory>> _systems =
        new List<KeyValuePair<ExternalSystemInfo, IExternalSystemSettingsControlFactory>>();

    public void Register(ExternalSystemInfo externalSystem, IExternalSystemSettingsControlFactory settingsControlFactory)
    {
        _systems.Add(new KeyValuePair<ExternalSystemInfo, IExternalSystemSettingsControlFactory>(externalSystem, settingsControlFactory));
    }

    public IEnumerable<ExternalSystemInfo> GetExternalSystems()
    {
        return _systems.Select(system => system.Key).ToList();
    }

    public IExternalSystemSettingsControlFactory CreateSettingsControlFactory(Guid systemId)
    {
        return _systems.First(system => system.Key.GetSystemId() == systemId).Value;
    }
}
