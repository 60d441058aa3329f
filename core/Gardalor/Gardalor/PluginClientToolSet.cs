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
    /// config, the running channels and an image scaler. Channel commands go through the channels'
    /// command processors.
    /// </summary>
    public class PluginClientToolSet : IPluginClientToolSet, IDisposable
    {
        private readonly ICommonConfigReader _commonConfigReader;
        private readonly IRtChannelsProvider _rtChannelsProvider;

        public PluginClientToolSet(IPluginHostFactory pluginHost, IArchiveEventsReader archiveEventsReader, ICommonConfigReader commonConfigReader,
            IRtChannelsProvider rtChannelsProvider, IImageResizer imageResizer, ISystemInfoProvider systemInfoProvider = null)
        {
            PluginHost = pluginHost;
            ArchiveEventsReader = archiveEventsReader;
            _commonConfigReader = commonConfigReader;
            _rtChannelsProvider = rtChannelsProvider;
            ImageResizer = imageResizer;
            SystemInfoProvider = systemInfoProvider;
        }

        public IPluginHostFactory PluginHost { get; }

        public IArchiveEventsReader ArchiveEventsReader { get; }

        public IImageResizer ImageResizer { get; }

        public ISystemInfoProvider SystemInfoProvider { get; }

        public IPluginsConfigReader ConfigReader { get; set; }

        /// <summary>
        /// Sends the command to each channel that runs (wrapped as a PluginChannelCommand for the plug-in);
        /// the answer of each is the channel's id. A channel that does not run is left out.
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
                channel.ExecCommand(new PluginChannelCommand(pluginId, channelId, command), false);
                answers[channelId] = channelId;
            }
            return answers;
        }

        public void Dispose()
        {
            (ArchiveEventsReader as IDisposable)?.Dispose();
        }
    }
}
