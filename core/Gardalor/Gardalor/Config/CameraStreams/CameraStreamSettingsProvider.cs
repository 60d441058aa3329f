using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor.Config.CameraStreams
{
    /// <summary>
    /// The cameras' stream settings from the channels' configuration. Multicast streams go to one
    /// port per stream kind, two apart (the packet port and the control port after it).
    /// </summary>
    public class CameraStreamSettingsProvider : ICameraStreamSettingsProvider
    {
        private const int FirstMulticastPort = 20000;

        private readonly IChannelsConfigReader _channelsConfigReader;

        public CameraStreamSettingsProvider(IChannelsConfigReader channelsConfigReader)
        {
            _channelsConfigReader = channelsConfigReader;
        }

        public int GetMulticastPort(StreamTypes streamType)
        {
            return FirstMulticastPort + 2 * (int)streamType;
        }
    

        /// <summary>The camera's streams that are switched on (none for an unknown camera).</summary>
        public List<StreamTypes> GetEnabledStreamTypes(Guid cameraId)
        {
            var channelConfig = _channelsConfigReader.FindChannelConfig(cameraId);
            if (channelConfig == null)
            {
                return new List<StreamTypes>();
            }

            return channelConfig.ChDef.StreamsSettings.Where(stream => stream.Value.IsEnabled).Select(stream => stream.Key).Distinct().ToList();
        }

        /// <summary>The settings of one of the camera's streams, or null for an unknown camera.</summary>
        public CameraStreamSettings GetStreamSettings(Guid cameraId, StreamTypes streamType)
        {
            return _channelsConfigReader.FindChannelConfig(cameraId)?.ChDef.StreamsSettings[streamType];
        }
    }
}
