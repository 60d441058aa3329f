/*
 * Connects or disconnects the sound detector editor's frame feed for a channel. When the channel
 * has sound and the detector checkbox is checked, it asks the shared frame decoding service for a
 * CPU asynchronous distributor on the main preview's current channel and sound stream type, then
 * hands it to the editor. When the box is unchecked, it clears the editor instead.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;

using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Dialogs;
using Gardalor.GUI.Effects;
using Gardalor.GUI.Transitions;
using Gardalor.Images;
using Gardalor.IpDevices;
using Gardalor.Notification;
using Gardalor.Plugins.Motion;
using Gardalor.Plugins.RealTimeObjectsDetecting;
using Gardalor.Plugins.VideoAnalysisChannels;
using Gardalor.RealTimeFrameProviding;
using Gardalor.FrameRateLimiting;

namespace Configurator
{
    #region namespace aliases
    #endregion

    internal partial class ChannelSettingsEditor : UserControl, Gardalor.GUI.NetworkPortsSetup.Model.INetworkPortAvailabilityCheckerFactory, Gardalor.GUI.NetworkPortsSetup.INetworkPortsDescriptionsProvider, Configurator.Diagnostic.StatisticCollector.IPingSenderFactory
    {
        private void StartSoundDetector(SecChannel ch)
        {
            // Channels without sound return here and leave any existing distributor in place.
            if (!ch.IsSoundOn)
                return;

            try
            {
                // IsChecked is a nullable bool, so a null state counts as unchecked and takes the
                // clearing branch.
                if (CbSoundDetector.IsChecked == true)
                {
                    // Skipping an initialized editor keeps repeated calls from creating a second
                    // distributor.
                    if (!SoundDetectorEditor.DistributerInitialized)
                    {
                        var nextDecodingParams = new NextDecodingParams(Guid.NewGuid(), VideoRequiredTypes.FullFrame, 1);
                        nextDecodingParams.RealChannel.AdditionalDecodingInfo = ch.GetAdditionalDecodingInfo();
                        var distributer = ConfiguratorMain.FrameDecodingService.CreateCpuAsyncDistributor(_channelMainPreview.CurChannel, _soundStreamType, nextDecodingParams);
                        SoundDetectorEditor.SetAsyncDistributor(distributer);
                    }
                }
                else if (SoundDetectorEditor.DistributerInitialized)
                    SoundDetectorEditor.Clear();
            }
            catch (Exception ex)
            {
                // Any exception from creating or clearing the distributor is shown as a warning
                // instead of propagating.
                ex.ShowWarningMessage("Не удалось подписаться на поток звука");
            }
        }
    }
}
