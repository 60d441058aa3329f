/*
 * View model for the external systems settings panel. The constructor fills ExternalSystems with
 * one ExternalSystemItem per plugin from the provider, in the provider's order, and gives each
 * item the same channel settings, plugin settings and server. It then sets two flags for the view:
 * AreExternalSettingsEnabled from device, analytics and permission checks, and
 * IsCameraAttachedToLinuxServer from the server's operating system.
 */
using System.Collections.ObjectModel;
using Gardalor.Config;
using static Gardalor.PlatformDependent.PlatformInfo;
using Configurator.TabCameras.TabAnalyze;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.ExternalSystems
{
    internal class ExternalSystemsVm : BaseViewModel
    {
        public ExternalSystemsVm(IChannelEventProcessorsSettings channelEventProcessorsSettings,
                                 IPluginSettings pluginSettings,
                                 IEventProcessorsProvider eventProcessorsProvider,
                                 bool isPerseeDevice, 
                                 bool isAnalyticsDisabled,
                                 bool canUserModifyCameras,
                                 SecServer secServer)
        {
            // Created before FillExternalSystems runs, since that method adds to it.
            ExternalSystems = new ObservableCollection<ExternalSystemItem>();
         
            FillExternalSystems(channelEventProcessorsSettings, pluginSettings, eventProcessorsProvider, secServer);

            // True only when all three checks pass; for example, isPerseeDevice false and
            // isAnalyticsDisabled false but canUserModifyCameras false gives false.
            AreExternalSettingsEnabled = !isPerseeDevice
                                         && !isAnalyticsDisabled
                                         && canUserModifyCameras;

            // A null server yields false instead of an exception, so a camera with no server
            // counts as not on Linux.
            IsCameraAttachedToLinuxServer = secServer != null && 
                                            secServer.PlatformInformation.OperatingSystem == PlatformOperatingSystem.Linux;
        }

        public bool AreExternalSettingsEnabled
        {
            get { return NotifyPropertyGet(() => AreExternalSettingsEnabled); }
            // Private setter: the value is fixed in the constructor from its arguments.
            private set { NotifyPropertySet(() => AreExternalSettingsEnabled, value); }
        }

        public bool IsCameraAttachedToLinuxServer
        {
            get { return NotifyPropertyGet(() => IsCameraAttachedToLinuxServer); }
            set { NotifyPropertySet(() => IsCameraAttachedToLinuxServer, value); }
        }

        /// <summary>
        /// Get-only, so the same collection instance is kept for the object's lifetime and only its
        /// contents are filled.
        /// </summary>
        public ObservableCollection<ExternalSystemItem> ExternalSystems { get; }

        private void FillExternalSystems(IChannelEventProcessorsSettings channelEventProcessorsSettings, 
                                         IPluginSettings pluginSettings,
                                         IEventProcessorsProvider eventProcessorsProvider,
                                         SecServer secServer)

        {
            var eventProcessorsPlugins = eventProcessorsProvider.GetEventProcessorConfigurators();

            foreach (var plugin in eventProcessorsPlugins)
            {
                var externalSystemItem = new ExternalSystemItem(plugin, 
                                                                channelEventProcessorsSettings, 
                                                                pluginSettings,
                                                                secServer);

                ExternalSystems.Add(externalSystemItem);
            }
        }
    }
}
