using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor
{
    /// <summary>
    /// What a program hands to its plug-ins' client sides: the plug-in host, the event archive, the
    /// config (read through the program's common config), the running channels and an image scaler. Channel commands go through the channels'
    /// command processors.
    /// </summary>
    public class PluginClientToolSet : IPluginClientToolSet, IToStringConverter, IDisposable
    {
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly IRtChannelsProvider _rtChannelsProvider;

        public PluginClientToolSet(IPluginHostFactory pluginHost, IArchiveEventsReader archiveEventsReader, ICommonConfigReader commonConfigReader,
            IRtChannelsProvider rtChannelsProvider, IImageResizer imageResizer, ISystemInfoProvider systemInfoProvider = null)
        {
            PluginHost = pluginHost;
            ArchiveEventsReader = archiveEventsReader;
            _commonConfigReader = commonConfigReader;
            ConfigReader = new PluginsConfigReader(commonConfigReader);
            _rtChannelsProvider = rtChannelsProvider;
            ImageResizer = imageResizer;
            SystemInfoProvider = systemInfoProvider;
        }

        public IPluginHostFactory PluginHost { get; }

        public IArchiveEventsReader ArchiveEventsReader { get; }

        public IImageResizer ImageResizer { get; }

        public ISystemInfoProvider SystemInfoProvider { get; }

        public IPluginsConfigReader ConfigReader { get; set; }

        /// <summary>The signed-in user's rights, set by the program once the user is known.</summary>
        public IPluginClientRights PluginClientRights { get; set; }

        /// <summary>Set by the program that shows the screens (the client).</summary>
        public IPluginInteractionController InteractionController { get; set; }

        public IToStringConverter ToStringConverter => this;

        /// <summary>
        /// The name an event type's EventLocalizedName gives it, among the events the plug-ins registered.
        /// </summary>
        public bool TryConvertToEventName(Guid eventId, out string eventName)
        {
            Type eventType = (PluginHost as PluginHost)?.ExternalEvents.FirstOrDefault(type => type.GUID == eventId);
            var attribute = (EventLocalizedNameAttribute)eventType?.GetCustomAttributes(typeof(EventLocalizedNameAttribute), false).FirstOrDefault();
            eventName = attribute == null ? null : Localization.LocalizationManager.Instance.Translate(attribute.Key);
            return eventName != null;
        }

        public bool TryConvertToChannelName(Guid channelId, out string channelName)
        {
            channelName = ConfigReader?.FindChannel(channelId)?.Name;
            return channelName != null;
        }

        /// <summary>
        /// Sends the command to each channel that runs (wrapped as a PluginChannelCommand for the plug-in);
        /// the answer of each is its analyst's answer. A channel that does not run is left out.
        /// </summary>
        public Dictionary<Guid, object> SendChannelsCommand(Guid pluginId, List<Guid> channelIds, object command)
        {
            var answers = new Dictionary<Guid, object>();
            foreach (Guid channelId in channelIds.Distinct())
            {
                RealTimeCameraChannel channel = _rtChannelsProvider.GetRealTimeCameraChannel(channelId);
                if (channel == null)
                {
                    continue;
                }
                var pluginCommand = new PluginChannelCommand(pluginId, channelId, command);
                channel.ExecCommand(pluginCommand, false);
                answers[channelId] = pluginCommand.Answer;
            }
            return answers;
        }

        public void Dispose()
        {
            (ArchiveEventsReader as IDisposable)?.Dispose();
        }
    }
}
