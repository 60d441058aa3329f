namespace MiteNo
{
    using System;
    using System.Runtime.InteropServices;
    using Gardalor;
    using Gardalor.RealTimeFrameProviding;

    /// <summary>
    /// Raises RusGuard events on a channel: the server's event log, read by the streamer that all
    /// channels with the same general settings share, passed through the channel's filter.
    /// </summary>
    [PluginHasSettings]
    [Guid("85091B96-297B-4485-BD12-34ECB456650F")]
    [PluginGUILocalizedName("Plugins.Integration.RusGuard.PluginName")]
    internal class RusGuardEventProcessor : EventProcessor
    {
        private RusGuardSessionEventStreamer _streamer;
        private EventMessageFilter _filter;

        public override void Start(PluginSettings settings)
        {
            if (settings.generalSettings == null || settings.channelSpecificSettings == null)
            {
                MiteNoDefenition.Logger.LogError("An error occured while initialize RusGuard plugin. Empty configuration.");
                return;
            }

            try
            {
                var generalSettings = (RusGuardGeneralSettings)settings.generalSettings;
                var channelSettings = (RusGuardChannelSettings)settings.channelSpecificSettings;
                // The filter exists before the subscription, so no message arrives without it.
                _filter = new EventMessageFilter(channelSettings);
                _streamer = RusGuardClientHolder.GetEventStreamer(generalSettings, MiteNoDefenition.Logger);
                _streamer.NewMessage += OnNewMessage;
            }
            catch (Exception ex)
            {
                MiteNoDefenition.Logger.LogException(ex, "An error occured while initializing RusGuard plugin");
            }
        }

        /// <summary>
        /// The shared streamer outlives this processor (the holder replaces it when the settings
        /// change), so stopping only unsubscribes.
        /// </summary>
        public override void Stop()
        {
            if (_streamer != null)
            {
                _streamer.NewMessage -= OnNewMessage;
            }
        }

        public override PluginSettings SetSettings(PluginSettings settings)
        {
            return RusGuardSettingsWindow.ShowSettings(settings);
        }

        private void OnNewMessage(object sender, RusGuardNewMessageEventArgs e)
        {
            try
            {
                if (_filter.VerifyMessage(e.Message))
                {
                    GenerateEvent(new RusGuardEvent(e.Message), false);
                }
            }
            catch (Exception ex)
            {
                MiteNoDefenition.Logger.LogException(ex, "Error handling RusGuard event " + e.Message.Id);
            }
        }
    }
}
