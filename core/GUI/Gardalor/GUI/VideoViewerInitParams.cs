using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Config.CameraStreams;
using Gardalor.DecodingProviding;
using Gardalor.Tour;

namespace Gardalor.GUI
{
    /// <summary>
    /// What a video viewer shows of its channel and how: the screens that open a viewer derive their
    /// own settings from it. The viewer sets ChannelId when it goes to a channel.
    /// </summary>
    public abstract class VideoViewerInitParams
    {
        public Guid ChannelId { get; set; }

        /// <summary>What the channel's decoder needs beyond the frames.</summary>
        public virtual AdditionalDecodingInfo AdditionalDecodingInfo => AdditionalDecodingInfo.Empty;

        public virtual ICameraStreamSettingsProvider CameraStreamSettingsProvider => null;

        public virtual IViewerTitleParameters ViewerTitleParameters => null;

        /// <summary>The stream whose sound the viewer plays, while IsSoundReceivingEnabled.</summary>
        public virtual StreamTypes SoundStreamType => StreamTypes.MainStream;

        public virtual bool IsSoundReceivingEnabled => false;

        public virtual SecChannel SecChannel => null;

        public virtual List<PtzTour> PtzTourList => new List<PtzTour>();

        public virtual bool IsPtzEnabled => false;

        public virtual string ChannelDescription => string.Empty;

        /// <summary>The viewer reaches the camera through the server.</summary>
        public virtual bool IsProxyEnabled => false;
    }
}
