using System;
using System.Collections.Generic;

using Gardalor.ExternalSystemSync;

/// <summary>The outside systems known to the program, each with the factory of its settings panel.</summary>
public interface IExternalSystemStorage
{
    IEnumerable<ExternalSystemInfo> GetExternalSystems();

    IExternalSystemSettingsControlFactory CreateSettingsControlFactory(Guid systemId);
}
