using System;

namespace Gardalor.Config
{
    /// <summary>A plug-in as the configurator lists it: its id and the text describing it.</summary>
    public interface IPluginDefinition
    {
        Guid Id { get; }

        string Description { get; }

        string Name { get; }

        /// <summary>The plug-in's analyst (or analyst client) class; its Guid is the plug-in's id.</summary>
        Type AnalystType { get; }

        /// <summary>The class the plug-in is described by (the analyst class).</summary>
        Type Metadata { get; }

        /// <summary>The plug-in's settings control class, or null.</summary>
        Type UserControlType { get; }

        /// <summary>The plug-in needs its settings set before it can run.</summary>
        bool IsSettingsRequired { get; }

        bool AreSettingsEnabled { get; }
    }
}
