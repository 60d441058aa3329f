/*
 * Presents one external system as a bindable list item that switches its event processor on or off
 * for the channel and edits its settings. The constructor derives the processor id from the plugin
 * type, then sets IsEnabled and IsActive from the platform feature check, the license and the
 * channel's current attachments. Setting IsActive attaches or detaches the processor in the
 * channel settings. OpenSettings reads the stored channel and general settings, lets a fresh
 * plugin instance edit them, and writes the result back to both stores. Every operation keys on
 * the one processor id held for the item's lifetime.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabCameras;
using Configurator.TabCameras.TabAnalyze;
using GUISDK.Helpers;
using PluginSettings = Gardalor.PluginSettings;

namespace Configurator.TabAutomation.ExternalSystems
{
    internal class ExternalSystemItem : BaseViewModel
    {
        public ExternalSystemItem(ExternalSystem externalSystem, IChannelEventProcessorsSettings channelEventProcessorsSettings, IPluginSettings pluginSettings, SecServer secServer)
        {
            _externalSystem = externalSystem;
            _channelEventProcessorsSettings = channelEventProcessorsSettings;
            _pluginSettings = pluginSettings;
            // The id is computed first because the license, disabled-feature and attachment checks
            // below all key on it.
            _eventProcessorId = GetEventProcessorId(externalSystem.EventProcessorType);

            Name = externalSystem.Description;
            OpenSettingsCommand = new RelayCommand(OpenSettings);

            bool isPosTerminalEventProcessor = _eventProcessorId == new Guid("87054AD1-6EC0-4CD0-8DBC-FDF8D9D29B8C");
            // Only the processor matched above needs a license, and any other id counts as
            // available; for that processor a null secServer makes the lifted comparison false, as
            // does a MaxPosTerminalChannels of 0.
            IsLicenseAvailable = !isPosTerminalEventProcessor || secServer?.LicParams.MaxPosTerminalChannels > 0;

            // A disabled or unlicensed item is shown inactive even if the channel still lists the
            // processor as attached.
            if (!PlatformDisabledFeatureChecker.IsExternalPluginDisabled(_eventProcessorId, secServer) && IsLicenseAvailable)
            {
                IsEnabled = true;
                IsActive = _channelEventProcessorsSettings.IsEventProcessorAttached(_eventProcessorId);
            }
            else
            {
                IsEnabled = false;
                IsActive = false;
            }
        }

		#region public properties

		public ICommand OpenSettingsCommand
        {
            get { return NotifyPropertyGet(() => OpenSettingsCommand); }
            private set { NotifyPropertySet(() => OpenSettingsCommand, value); }
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            private set { NotifyPropertySet(() => Name, value); }
        }

        public bool IsActive
        {
            get { return NotifyPropertyGet(() => IsActive); }
            // The equality guard keeps repeated bindings from re-running attach or detach; the
            // stored value changes before the channel settings do.
            set
            {
                if (value == IsActive) return;
                NotifyPropertySet(() => IsActive, value);
                SwitchExternalSystem(value);
            }
        }

        public bool IsEnabled
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            private set { NotifyPropertySet(() => IsEnabled, value); }
        }

        public bool IsLicenseAvailable
        {
            get { return NotifyPropertyGet(() => IsLicenseAvailable); }
            private set { NotifyPropertySet(() => IsLicenseAvailable, value); }
        }

		#endregion


		#region private methods

		/// <summary>
		/// Processor types use their own type GUID as the id, while configurator types carry it in
		/// an EventProcessorConfiguratorAttribute; Single throws if there is none or more than one,
		/// which fails the constructor.
		/// </summary>
		private static Guid GetEventProcessorId(Type externalSystemPluginType)
        {
            if (externalSystemPluginType.IsSubclassOf(typeof(EventProcessor)))
            {
                return externalSystemPluginType.GUID;
            }
            var attributes = externalSystemPluginType.GetCustomAttributes(true);
            var epAttribute = attributes.OfType<EventProcessorConfiguratorAttribute>().Single();
            return epAttribute.EventProcessorTypeId;
        }

        private void SwitchExternalSystem(bool isActive)
        {
            if (isActive)
            {
                TurnOnExternalSystem();
            }
            else
            {
                TurnOffExternalSystem();
            }
        }

        /// <summary>
        /// Attaching and creating empty channel settings happen only for a processor not yet
        /// attached, and existing channel settings are kept; AddEmptyPluginSettings is called on
        /// every switch-on.
        /// </summary>
        private void TurnOnExternalSystem()
        {
            if (!_channelEventProcessorsSettings.IsEventProcessorAttached(_eventProcessorId))
            {
                _channelEventProcessorsSettings.AddAttachedEventProcessor(_eventProcessorId);
                if (!_channelEventProcessorsSettings.HasEventProcessorSettings(_eventProcessorId))
                {
                    _channelEventProcessorsSettings.AddEmptyEventProcessorSettings(_eventProcessorId);
                }
            }
            _pluginSettings.AddEmptyPluginSettings(_eventProcessorId);
        }

        /// <summary>
        /// Switching off drops both the attachment and the channel-specific settings, so a later
        /// switch-on starts from empty channel settings; the general plugin settings are left in
        /// place.
        /// </summary>
        private void TurnOffExternalSystem()
        {
            _channelEventProcessorsSettings.RemoveAttachedEventProcessor(_eventProcessorId);
            _channelEventProcessorsSettings.RemoveEventProcessorSettings(_eventProcessorId);
        }

        private void OpenSettings(object o)
        {
            // A cancelled dialog or a failure inside the plugin yields null, and then neither
            // store is touched.
            var oldSettings = GetInitialSettings();

            var newSettings = TryGetPluginSettings(oldSettings);
            if (newSettings == null) return;

            ChangeSettings(newSettings.Value);
        }

        /// <summary>
        /// Fields stay null when nothing is stored: channel settings are read only if
        /// TryGetSettings succeeds with a non-null array, and general settings only if the array is
        /// non-empty. A deserialization error is logged and whatever was read before it is still
        /// returned, for example channel settings kept when the general settings fail.
        /// </summary>
        private PluginSettings GetInitialSettings()
        {
            var oldSettings = new PluginSettings {channelSpecificSettings = null, generalSettings = null};
            try
            {
                byte[] channelSettings;
                if (_channelEventProcessorsSettings.TryGetSettings(_eventProcessorId, out channelSettings) && channelSettings != null)
                {
                    oldSettings.channelSpecificSettings = Util.DeSerialize(channelSettings);
                }
                var generalSettings = _pluginSettings.GetPluginSettings(_eventProcessorId);
                if (generalSettings != null && generalSettings.Length != 0)
                {
                    oldSettings.generalSettings = Util.DeSerializeGeneral(generalSettings);
                }
            }
            catch(Exception ex)
            {
                Log.Error(ex, "Fail try deSerialize settings object");
            }
            return oldSettings;
        }

        /// <summary>
        /// A new instance of the plugin type is created on each call, so the type needs a
        /// parameterless constructor. A type that is neither a configurator nor an EventProcessor
        /// makes the cast throw, which is logged and returns null like any other failure.
        /// </summary>
        private PluginSettings? TryGetPluginSettings(PluginSettings oldSettings)
        {
            try 
            {
                var epInstance = Activator.CreateInstance(_externalSystem.EventProcessorType);
                var epConfigurator = epInstance as IEventProcessorConfigurator;

                if (epConfigurator != null)
                {
                    return epConfigurator.SetSettings(oldSettings);
                }
                var eventProcessor = (EventProcessor)epInstance;
                return eventProcessor.SetSettings(oldSettings);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"error while create settings for external event processor {_externalSystem.EventProcessorType}");
            }
            return null;
        }

        /// <summary>
        /// A null part removes the matching stored entry instead of keeping the old one. Channel
        /// settings are written first, so if serializing the general settings fails, the channel
        /// change already made stays.
        /// </summary>
        private void ChangeSettings(PluginSettings newSettings)
        {
            try
            {
                if (newSettings.channelSpecificSettings != null)
                {
                    var binaryChannelSettings = Util.Serialize(newSettings.channelSpecificSettings);
                    _channelEventProcessorsSettings.ReplaceSettings(_eventProcessorId, binaryChannelSettings);
                }
                else
                {
                    _channelEventProcessorsSettings.RemoveEventProcessorSettings(_eventProcessorId);
                }
                if (newSettings.generalSettings != null)
                {
                    var binaryGeneralSettings = Util.Serialize(newSettings.generalSettings);
                    _pluginSettings.ReplacePluginSettings(_eventProcessorId, binaryGeneralSettings);
                }
                else
                {
                    _pluginSettings.ClearPluginSettings(_eventProcessorId);
                }
            }
            catch(Exception ex)
            {
                Log.Error(ex, "Fail try serialize settings object");
            }
        }

		#endregion

		#region private

		private readonly ExternalSystem _externalSystem;
        private readonly IChannelEventProcessorsSettings _channelEventProcessorsSettings;
        private readonly IPluginSettings _pluginSettings;
        /// <summary>
        /// Key for every attachment and settings lookup, fixed at construction.
        /// </summary>
        private readonly Guid _eventProcessorId;

		#endregion
	}
}
