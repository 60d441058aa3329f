using System;
using System.Collections.Generic;
using Localization;

namespace Gardalor
{
    /// <summary>
    /// What the analytics' names are made from: the video analyst types the program loaded (each
    /// names its Guid and the string key of its name) and the string tables.
    /// </summary>
    public class LocalizedDependencyForAnalyticsNames
    {
        private static readonly LocalizedDependencyForAnalyticsNames Instance = new LocalizedDependencyForAnalyticsNames();

        public static LocalizedDependencyForAnalyticsNames GetInstance()
        {
            return Instance;
        }

        /// <summary>The analyst types the plug-in hosts registered.</summary>
        public List<Type> AnalystTypes { get; } = new List<Type>();

        public ILocalizationManager LocalizationManager { get; set; } = Localization.LocalizationManager.Instance;
    }
}
