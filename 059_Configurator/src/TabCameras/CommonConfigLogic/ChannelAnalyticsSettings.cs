/*
 * Exposes one channel's analytics settings as properties that read and write the SecChannel
 * directly, plus a general-settings object over the same channel. Nullable flags store false when
 * set to null, while the plain bool and object properties store their value as given. The two
 * methods answer from the channel's current state.
 */
using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor.Analysis.SoundAnalysis;
using Gardalor.Config;
using Gardalor.DecodingProviding;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal class ChannelAnalyticsSettings : IChannelAnalyticsSettings
    {
		private readonly SecChannel _secChannel;

        public ChannelAnalyticsSettings(SecChannel secChannel)
        {
			_secChannel = secChannel;
			// Built once over the same SecChannel, so it shares this object's channel state.
			ChannelGeneralSettings = new ChannelGeneralSettings(secChannel);
		}

        public bool? IsDeviceMotionDetectorActive
        {
			get => _secChannel.IsCamMDEnabled;
			// Null stores false, so the getter then returns false.
			set => _secChannel.IsCamMDEnabled = value ?? false;
        }

        public IChannelGeneralSettings ChannelGeneralSettings { get; }

        public Dictionary<Guid, byte[]> AnalystsSettings => _secChannel.AnalystsSettings;

        public List<Guid> AttachedAnalystsForEditing => _secChannel.AttachedAnalystsForEditing;

        public SoundDetectorParameters SoundDetectorSettings
        {
            get => _secChannel.SoundDetectorSettings;
            set => _secChannel.SoundDetectorSettings = value;
        }

        public bool IsSoundDetectorActive
        {
            get => _secChannel.SoundDetectorEnable;
            set => _secChannel.SoundDetectorEnable = value;
        }

        public bool? IsSoundActive
        {
            get => _secChannel.IsSoundOn;
            set => _secChannel.IsSoundOn = value ?? false;
        }

        public bool IsPerspectiveActive
        {
            get => _secChannel.PerspectiveEnable;
            set => _secChannel.PerspectiveEnable = value;
        }

        public PerspectiveInitialiseSettings PerspectiveSettings
        {
            get => _secChannel.PerspectiveSettings;
            set => _secChannel.PerspectiveSettings = value;
        }

        public bool UseAnalysts
        {
            get => _secChannel.UseAnalysts;
            set => _secChannel.UseAnalysts = value;
        }

        public AdditionalDecodingInfo GetAdditionalDecodingInfo() 
			=> _secChannel.GetAdditionalDecodingInfo();

		public bool IsAttachedAnyAnalyst() 
			=> _secChannel.IsAttachedAnyAnalyst();
	}
}
