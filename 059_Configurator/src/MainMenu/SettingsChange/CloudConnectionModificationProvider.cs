/*
 * Reports one Changed entry for the servers' cloud stage when EqualityHelper finds the current and
 * initial cloud settings different. Otherwise it returns an empty list.
 */
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Util;
using Localization;

namespace Configurator.MainMenu.SettingsChange
{
    class CloudConnectionModificationProvider : IModificationsProvider
    {
        public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig, CommonConfig initialConfig)
        {
            var currentCloudSettings = currentConfig.CloudSettings;
            var initialCloudSettings = initialConfig.CloudSettings;

            var modifications = new List<ModificationInfo>();

            var areSame = EqualityHelper.AreObjectsTheSame(
                currentCloudSettings, initialCloudSettings);


            if (!areSame)
            {
                // Cloud settings are a single block, so the entry uses the default Guid as its id
                // and the localized cloud tab title as its name.
                ModificationInfo cameraInfo = new ModificationInfo(
                    SettingsCategory.Servers, 
                    ConfigStages.Cloud, 
                    ModificationType.Changed, 
                    default(System.Guid), 
                    Strings.Configurator.ServersTab.TabCloud);

                modifications.Add(cameraInfo);
            }

            return modifications;
        }
    }
}
