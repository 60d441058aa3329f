using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using FaceRecognition.Settings;

namespace FaceRecognition.Client.Common
{
    /// <summary>Finds the face database of an analyst on a channel from the configuration: the channel's server and the database id of its settings.</summary>
    internal class FaceDatabaseDescriptionProvider
    {
        private readonly IPluginClientToolSet _pluginToolSet;

        public FaceDatabaseDescriptionProvider(IPluginClientToolSet pluginToolSet)
        {
            _pluginToolSet = pluginToolSet;
        }

        public FaceDatabaseDescription GetDescription(Guid analystId, Guid channelId)
        {
            IPluginsConfigReader config = _pluginToolSet.ConfigReader;
            var channelSettings = config.GetFullPluginSettingsForChannel(analystId, channelId).channelSpecificSettings as IFaceRecognitionChannelSettings;
            return new FaceDatabaseDescription(analystId, channelId, config.GetServerIdByChannel(channelId), channelSettings?.DbId);
        }

        /// <summary>The databases of the analyst's channels, each once (taken from its first channel).</summary>
        public IReadOnlyCollection<FaceDatabaseDescription> GetAllDescriptions(Guid analystId)
        {
            return ClientFaceUtils.GetFaceAnalystChannels(_pluginToolSet, analystId).Select(channel => GetDescription(analystId, channel)).Distinct().ToList();
        }
    }
}
