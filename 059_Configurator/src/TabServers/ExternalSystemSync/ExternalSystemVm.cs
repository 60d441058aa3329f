/*
 * Builds one view-model per external system reported by the storage, each holding that system's
 * id, name and a settings control created for it. ToString returns Name. SetInitialSettings passes
 * a settings string on to that control.
 */
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync;
using System;
using System.Collections.Generic;

namespace Configurator.TabServers.ExternalSystemSync
{
    internal class ExternalSystemVm
    {
        public Guid SystemId { get; private set; }
        public string Name { get; private set; }
        public IExternalSystemSettingsControl SettingsControl { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// SettingsControl has a private setter and is assigned only in CreateExternalSystemVms, so
        /// call this on instances that method produced.
        /// </summary>
        public void SetInitialSettings(string externalSystemSettingsString)
        {
            SettingsControl.SetInitialSettings(externalSystemSettingsString);
        }

        public static List<ExternalSystemVm> CreateExternalSystemVms(IExternalSystemStorage externalSystemStorage)
        {
            var items = new List<ExternalSystemVm>();
            foreach (var externalSystem in externalSystemStorage.GetExternalSystems())
            {
                // A new settings-control factory is requested for each system by its id, and the
                // control is built straight away, so each view-model gets its own control
                // instance.
                var settingsControl = externalSystemStorage
                    .CreateSettingsControlFactory(externalSystem.GetSystemId())
                    .CreateControl();
                var externalSystemVm = new ExternalSystemVm
                {
                    Name = externalSystem.GetSystemName(),
                    SystemId = externalSystem.GetSystemId(),
                    SettingsControl = settingsControl
                };
                items.Add(externalSystemVm);
            }
            return items;
        }
    }
}
