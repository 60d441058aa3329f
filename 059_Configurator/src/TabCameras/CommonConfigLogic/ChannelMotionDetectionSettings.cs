/*
 * Exposes one SecChannel's motion detection settings through IChannelMotionDetectionSettings. This
 * covers detection zones, minimum object size, analysis rate, device detector, I-frame-only
 * analysis and start/end events. Reads and writes go directly to the channel. The class also
 * answers two questions about whether UI options may be enabled, and delegates per-channel counts
 * to the multi-channel implementation.
 */
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using System.Collections.Generic;
using Gardalor.Config;
using StreamTypes = Gardalor.StreamTypes;
using VideoStreamFormats = Gardalor.Config.VideoStreamFormats;

namespace Configurator.TabCameras.CommonConfigLogic
{
    internal class ChannelMotionDetectionSettings : IChannelMotionDetectionSettings
    {
        private readonly SecChannel _secChannel;

        public ChannelMotionDetectionSettings(SecChannel secChannel)
        {
            _secChannel = secChannel;
            // Built on the same channel instance, so general settings edited through this object
            // change the same SecChannel.
            ChannelGeneralSettings = new ChannelGeneralSettings(secChannel);
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        /// <summary>
        /// Zones are only read here. Changes go through AddZone, RemoveZone and ClearZones, which
        /// call the channel's own methods.
        /// </summary>
        public IEnumerable<MDZoneDef> Zones
        {
            get { return _secChannel.Zones; }
        }

        /// <summary>
        /// Minimum object height and width have no setter in this class.
        /// </summary>
        public float MinObjHeight
        {
            get { return _secChannel.MinObjHeight; }
        }

        public float MinObjWidth
        {
            get { return _secChannel.MinObjWidth; }
        }

        public MdConfigModes MdConfigMode
        {
            get
            {
                return _secChannel.MdConfigMode;
            }
            set
            {
                _secChannel.MdConfigMode = value;
            }
        }

        public bool? IsDeviceMotionDetectorActive
        {
            get { return _secChannel.IsCamMDEnabled; }
            set { _secChannel.IsCamMDEnabled = value.GetValueOrDefault(); }
        }

        public int? AnalyzeTemp
        {
            get { return _secChannel.AnalyzeTemp; }
            // A null analysis rate is written as 0.
            set { _secChannel.AnalyzeTemp = value.GetValueOrDefault(); }
        }

        public bool? IsAnalyzeTempActive
        {
            get { return _secChannel.IsUseAnalyzeTemp; }
            set { _secChannel.IsUseAnalyzeTemp = value.GetValueOrDefault(); }
        }

        public bool? IsGeneratingMotionStartEndEventsActive
        {
            get { return _secChannel.MotionStartEndEventEnabled; }
            set { _secChannel.MotionStartEndEventEnabled = value.GetValueOrDefault(); }
        }

        public bool? IsUsingOnlyIFrameActive
        {
            get { return _secChannel.UseOnlyIFrame; }
            set { _secChannel.UseOnlyIFrame = value.GetValueOrDefault(); }
        }

        public bool? IsUsingOptimizedAnalyzeTempActive
        {
            get { return _secChannel.IsUseOprimizedAnalyzeTemp; }
            set { _secChannel.IsUseOprimizedAnalyzeTemp = value.GetValueOrDefault(); }
        }

        /// <summary>
        /// I-frame-only analysis is offered unless the stream chosen for analysis is MJPEG. The
        /// check looks up that stream's settings by AnalyseStreamType.
        /// </summary>
        public bool IsUsingOnlyIFrameEnabled()
        {
            return _secChannel.StreamsSettings[_secChannel.AnalyseStreamType].Parameters.StreamFormat != VideoStreamFormats.MJPEG;
        }

        /// <summary>
        /// Switching analysis to the alternative stream is allowed only when three things all hold:
        /// interactive search is off, the face detector is off, and no analyst is attached to the
        /// channel.
        /// </summary>
        public bool CanChangeAnalyseStreamTypeToAlternative()
        {
            return !_secChannel.IsInteractiveSearchEnabled && !_secChannel.IsFaceDetectorEnabled && !_secChannel.IsAttachedAnyAnalyst();
        }

        public void AddZone(MDZoneDef zone)
        {
            _secChannel.AddZone(zone);
        }

        public void RemoveZone(MDZoneDef zone)
        {
            _secChannel.RemoveZone(zone);
        }

        public void ClearZones()
        {
            _secChannel.ClearZones();
        }
    

        // The counts of the one channel, as the settings of several channels count them.
        private MultiChannelMotionDetectionSettings Counts => new MultiChannelMotionDetectionSettings(new List<SecChannel> { _secChannel }, null);

        /// <summary>
        /// Each call creates a fresh one-channel multi-channel object, so no count is cached
        /// between calls.
        /// </summary>
        public int GetCountOfChannelsWithUsingOptimizedAnalyzeTemp() => Counts.GetCountOfChannelsWithUsingOptimizedAnalyzeTemp();

        public int GetCountOfChannelsWithDeviceMotionDetectorActive() => Counts.GetCountOfChannelsWithDeviceMotionDetectorActive();

        public int GetCountOfChannelsWithUsingAnalyzeTempIsActive() => Counts.GetCountOfChannelsWithUsingAnalyzeTempIsActive();

        public int GetCountOfChannelsWithGeneratingMotionStartEndEventsIsActive() => Counts.GetCountOfChannelsWithGeneratingMotionStartEndEventsIsActive();

        public int GetCountOfChannelsWithSelectedStreamForAnalyse(StreamTypes streamType) => Counts.GetCountOfChannelsWithSelectedStreamForAnalyse(streamType);

        public int GetCountOfChannelsWithAnalyseTempIsActive() => Counts.GetCountOfChannelsWithAnalyseTempIsActive();

        public int GetCountOfChannelsWithMotionDetectorIsActive() => Counts.GetCountOfChannelsWithMotionDetectorIsActive();

        public int GetCountOfChannelsWithUsingOnlyIFrameIsActive() => Counts.GetCountOfChannelsWithUsingOnlyIFrameIsActive();
}
}
