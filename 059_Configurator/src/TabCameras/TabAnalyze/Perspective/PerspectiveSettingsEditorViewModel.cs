using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using GUISDK.GuiEngine;
using System.Threading.Tasks;

namespace Configurator.TabCameras.TabAnalyze.Perspective
{
    /// <summary>
    /// The perspective of a channel's picture: two upright bars (X, Y of the foot and height H, as
    /// fractions of the frame) that show how big a person is near and far. OK writes them to the channel.
    /// </summary>
    [View(typeof(PerspectiveSettingsEditorView))]
    internal class PerspectiveSettingsEditorViewModel : ViewModelWithOkCancelOptions
    {
        private readonly IChannelAnalyticsSettings _channelAnalyticsSettings;

        public PerspectiveSettingsEditorViewModel(IFrameDecodingService frameDecodingService, string title,
            IChannelAnalyticsSettings channelAnalyticsSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
            IChannelsConfigReader channelsConfigReader, PerspectiveInitialiseSettings settings)
            : base(title)
        {
            _channelAnalyticsSettings = channelAnalyticsSettings;
            X1 = settings.X1;
            Y1 = settings.Y1;
            H1 = settings.H1;
            X2 = settings.X2;
            Y2 = settings.Y2;
            H2 = settings.H2;
        }

        public double X1 { get => NotifyPropertyGet(() => X1); set => NotifyPropertySet(() => X1, value); }

        public double Y1 { get => NotifyPropertyGet(() => Y1); set => NotifyPropertySet(() => Y1, value); }

        public double H1 { get => NotifyPropertyGet(() => H1); set => NotifyPropertySet(() => H1, value); }

        public double X2 { get => NotifyPropertyGet(() => X2); set => NotifyPropertySet(() => X2, value); }

        public double Y2 { get => NotifyPropertyGet(() => Y2); set => NotifyPropertySet(() => Y2, value); }

        public double H2 { get => NotifyPropertyGet(() => H2); set => NotifyPropertySet(() => H2, value); }

        protected override Task<bool> TryProcessOkAsync()
        {
            _channelAnalyticsSettings.PerspectiveSettings = new PerspectiveInitialiseSettings
            {
                X1 = X1, Y1 = Y1, H1 = H1,
                X2 = X2, Y2 = Y2, H2 = H2
            };
            return Task.FromResult(true);
        }
    }
}
