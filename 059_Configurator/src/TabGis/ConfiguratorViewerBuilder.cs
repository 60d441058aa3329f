/*
 * Builds the live-video viewer that the GIS map opens for a channel in the configurator.
 * BuildRealTime first creates and initializes an RtViewer with no-rotation init params. It then
 * tries to start a real-time camera channel for every enabled stream that has a format, and
 * attaches that channel to the init params. Finally it applies the viewer's display settings and
 * moves it to the channel. BuildArchive always returns null, so no archive viewer is produced.
 */
using System;
using System.Linq;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.Gis.UIServices.Interfaces;
using Gardalor.RealTimeFrameProviding;
using Configurator.TabPlans;

namespace Configurator.TabGis
{
    sealed class ConfiguratorViewerBuilder : IViewerBuilder
    {
        private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

        public ConfiguratorViewerBuilder(ITimeZoneSettingsProvider timeZoneSettingsProvider)
        {
            _timeZoneSettingsProvider = timeZoneSettingsProvider;
        }

        public RtViewer BuildRealTime(SecChannel secChannel)
        {
            if (secChannel is null)
                throw new ArgumentNullException(nameof(secChannel));
            var initParams = new ConfiguratorPlansRtViewerInitParams(RotationModes.NoRotation, _timeZoneSettingsProvider);
            VideoViewerInitParamsDependencyInjector.Instance.InjectDependencies(initParams);
            var viewer = new RtViewer();
            viewer.Initialize(initParams);
            var rtChannel = new RealTimeCameraChannel(true, true);

            try
            {
                // Keeps the keys of streams that are enabled and whose StreamFormat is not None;
                // if every stream is disabled or unformatted the list is empty.
                var streamTypes = secChannel.StreamsSettings.Where(x => x.Value.IsEnabled)
                    .Where(x => secChannel.StreamsSettings[x.Key].Parameters.StreamFormat != VideoStreamFormats.None)
                    .Select(x => x.Key).ToList();
                // Both a non-empty device type id and at least one usable stream are needed;
                // otherwise the channel is still attached below, but with no camera service and no
                // frames.
                var mayStart = secChannel.DevTypeId != Guid.Empty &&
                               streamTypes.Any();

                if (mayStart)
                {
                    rtChannel.CameraService = MediaServices.Instance.ConstructCameraService(secChannel);
                    rtChannel.ChDef = secChannel;

                    foreach (var streamType in streamTypes)
                        rtChannel.StartReceivingFrames(streamType.ToVideoChannelStreamType());
                }
            }
            catch (Exception e)
            {
                // Any failure while building the camera service or starting streams ends here, and
                // the already initialized viewer is dropped in favour of a null result.
                e.LogErrorEx("Error previewing channel in GIS");
                return null;
            }

            // Runs after frame reception has started, and also when nothing was started.
            initParams.SetRtChannel(rtChannel);

            var additionalSettings = new RtViewerSettings()
            {
                ZoomEnabled = true,
                ShowPlugins = true,
                ShowSpecialOptionButton = false,
                HoverSelectionIsEnabled = true,
                UseContextMenu = true,
            };
            viewer.ApplySettings(additionalSettings);
            viewer.ShowSelectedElements(true);

            // Selects the channel in the viewer by the same id as the SecChannel whose streams
            // were started.
            viewer.GoToChannel(secChannel.Id);
            return viewer;
        }

        public ArchiveViewer BuildArchive(SecChannel secChannel)
        {
            return null;
        }
    }
}
