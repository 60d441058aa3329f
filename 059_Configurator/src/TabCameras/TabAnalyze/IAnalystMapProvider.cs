/*
 * Exposes analyst plugin definitions both as a list and as a dictionary keyed by Guid.
 */
using Gardalor.Config;
using System.Collections.Generic;
using System;

namespace Configurator.TabCameras.TabAnalyze
{
    internal interface IAnalystMapProvider
    {
        List<IPluginDefinition> GetAllPluginDefinitions();
        Dictionary<Guid, IPluginDefinition> GetIdPluginDefinitionDictionary();
    }
}
