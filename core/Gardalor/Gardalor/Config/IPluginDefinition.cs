using System;

namespace Gardalor.Config
{
    /// <summary>A plug-in as the configurator lists it: its id and the text describing it.</summary>
    public interface IPluginDefinition
    {
        Guid Id { get; }

        string Description { get; }
    }
}
