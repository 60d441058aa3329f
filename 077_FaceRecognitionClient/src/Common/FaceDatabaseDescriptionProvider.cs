using System;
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
            var channelSettings = config.GetFullPluginSettingsForChannel(analystId, channelId)?.channelSpecificSettings as IFaceRecognitionChannelSettings;
            return new FaceDatabaseDescription(analystId, channelId, config.GetServerIdByChannel(channelId), channelSettings?.DbId);
        }
    }
}
