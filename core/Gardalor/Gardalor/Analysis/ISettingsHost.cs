namespace Gardalor.Analysis
{
    /// <summary>
    /// The program (client or configurator) that opens a plug-in's settings dialog for a channel.
    /// </summary>
    public interface ISettingsHost
    {
        /// <summary>
        /// Asks the plug-in's server side (null: its information about itself, else the command given)
        /// and returns its answer.
        /// </summary>
        object GetAdditionalInfoFromServer(object request);

        /// <summary>The address of the server asked, for the messages that say it could not be reached.</summary>
        string ServerUrl { get; }

        /// <summary>The common config the settings are edited in (a Gardalor.Config.CommonConfig).</summary>
        object CommonConfig { get; }

        IChannelSettings GetChannelSettingsInfo();

        /// <summary>The channel's live frames go to the handler (null: to none).</summary>
        void SetFramesHandler(OnFrameReceivedHandler handler);
    }
}
