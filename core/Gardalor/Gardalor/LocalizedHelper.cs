using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Gardalor
{
    /// <summary>
    /// Localized names of the program's parts.
    /// </summary>
    public static class LocalizedHelper
    {
        /// <summary>
        /// Each loaded analyst's Guid and its name in the current language; an analyst without a
        /// name key is named by its class.
        /// </summary>
        public static Dictionary<Guid, string> GetAnalyticsNames(LocalizedDependencyForAnalyticsNames dependency)
        {
            var names = new Dictionary<Guid, string>();
            foreach (Type analystType in dependency.AnalystTypes.Distinct())
            {
                var nameAttribute = analystType.GetCustomAttribute<PluginGUILocalizedNameAttribute>();
                names[analystType.GUID] = nameAttribute == null
                    ? analystType.Name
                    : dependency.LocalizationManager.Translate(nameAttribute.LocalizedNameKey);
            }
            return names;
        }
    }
}
