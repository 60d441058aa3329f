/*
 * Describes the differences between two configurations: GetModifications compares a current
 * CommonConfig with an initial one and yields ModificationInfo items, classified by the two enums
 * as a kind of change and a settings area.
 */
using Gardalor.Config;

using System.Collections.Generic;

namespace Configurator.MainMenu.SettingsChange
{
    internal enum ModificationType
    {
        /// <summary>
        /// None is the zero value, so a default ModificationType reads as no change.
        /// </summary>
        None,
        Added, 
        Removed,
        Changed
    }

    internal enum SettingsCategory
    {
        Cameras,
        Bindings,
        Plugins,
        Monitoring,
        Servers,
        Users,
        Groups,
        Plans,
        SecMaps,
        SecMapSwitchers,
        ArchiveMarks,
        BotServiceSettings,
        Automation,
        VideoAnalytics
    }

    internal interface IModificationsProvider
    {
        IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig, CommonConfig initialConfig);
    }


}
