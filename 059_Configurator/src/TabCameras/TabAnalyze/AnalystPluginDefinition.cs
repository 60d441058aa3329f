using System;
using System.Reflection;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCameras.TabAnalyze
{
    /// <summary>A video analyst plug-in as the channel's analytics page lists it, read from its class.</summary>
    internal class AnalystPluginDefinition : IPluginDefinition
    {
        public AnalystPluginDefinition(Type analystType)
        {
            AnalystType = analystType;
            var localizedName = analystType.GetCustomAttribute<PluginGUILocalizedNameAttribute>();
            Name = localizedName != null
                ? LocalizedDependencyForAnalyticsNames.GetInstance().LocalizationManager.Translate(localizedName.LocalizedNameKey)
                : analystType.Name;
            AreSettingsEnabled = analystType.GetCustomAttribute<PluginHasSettingsAttribute>() != null;
        }

        public Guid Id => AnalystType.GUID;

        public string Description => Name;

        public string Name { get; }

        public Type AnalystType { get; }

        public Type Metadata => AnalystType;

        public Type UserControlType => null;

        public bool IsSettingsRequired => AreSettingsEnabled;

        public bool AreSettingsEnabled { get; }
    }
}
