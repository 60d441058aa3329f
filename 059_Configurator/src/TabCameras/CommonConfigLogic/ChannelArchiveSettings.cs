/*
 * Presents one channel's archive settings, namely mode, schedule, playback speeds, pre- and
 * post-motion recording times and sound recording, each read and written straight on the
 * SecChannel. The constructor builds general, thinning and device-archive settings over the same
 * channel, so all four views share its state. Nullable setters store false or 0 for null.
 */
using Configurator.TabCamerasForSecObject.CommonConfigLogic;
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal partial class ChannelArchiveSettings : IChannelArchiveSettings
	{
		private readonly SecChannel _secChannel;

		public ChannelArchiveSettings(SecChannel secChannel)
		{
			_secChannel = secChannel;
			ChannelGeneralSettings = new ChannelGeneralSettings(secChannel);
			ThinningSettings = new ChannelArchiveThinningSettings(secChannel);
			DeviceArchiveSettings = new ChannelDeviceArchiveSettings(secChannel);
		}

		public IChannelGeneralSettings ChannelGeneralSettings { get; }

		public IChannelDeviceArchiveSettings DeviceArchiveSettings { get; }

		public IChannelArchiveThinningSettings ThinningSettings { get; }

		/// <summary>
		/// Reads IsSoundOn, the channel's sound setting, while IsSoundRecActive below reads the
		/// separate IsSoundRecOn field.
		/// </summary>
		public bool IsSoundRecEnabled => _secChannel.IsSoundOn;

		public WeekIntervals ArchiveSheduleWeekIntervals
		{
			get => _secChannel.ArchiveSheduleWeekIntervals;
			set => _secChannel.ArchiveSheduleWeekIntervals = value;
		}

		public List<double> ArchivePlaybackSpeeds
		{
			get => _secChannel.ArchivePlaybackSpeeds;
			set => _secChannel.ArchivePlaybackSpeeds = value;
        }

        public bool? IsArchiveActive
		{
			get => _secChannel.ArchiveEnabled;
			set => _secChannel.ArchiveEnabled = value ?? false;
		}

		public bool? IsArcRecTempActive
		{
			get => _secChannel.ArcRecTempEnabled;
			set => _secChannel.ArcRecTempEnabled = value ?? false;
		}

		public bool? IsSoundRecActive
		{
			get => _secChannel.IsSoundRecOn;
			set => _secChannel.IsSoundRecOn = value ?? false;
		}

		public ChannelArchiveModes ArchiveMode
		{
			get => _secChannel.ArchiveMode;
			set => _secChannel.ArchiveMode = value;
		}

		public int? ArcRecTemp
		{
			get => _secChannel.ArcRecTemp;
			// Null stores 0.
			set => _secChannel.ArcRecTemp = value ?? 0;
		}

		public int ArcPreMotionDetectorRecTime
		{
			get => _secChannel.ArcPreMDRecTime;
			set => _secChannel.ArcPreMDRecTime = value;
		}

		public int ArcPostMotionDetectorRecTime
		{
			get => _secChannel.ArcPostMDRecTime;
			set => _secChannel.ArcPostMDRecTime = value;
		}

		public bool? IsAllowingChangeArchiveStreamActive
		{
			get => _secChannel.AllowChangeArchiveStream;
			set => _secChannel.AllowChangeArchiveStream = value ?? false;
		}

		public bool IsArchivingStreamMjpeg() => _secChannel.IsArchivingStreamMjpeg();
	

        // The counts of the one channel, as the settings of several channels count them.
        private MultiChannelArchiveSettings Counts => new MultiChannelArchiveSettings(new List<SecChannel> { _secChannel }, null);

        /// <summary>
        /// Each call builds a new multi-channel object with null as its second argument, so no
        /// counting state is kept between calls.
        /// </summary>
        public int GetCountOfChannelsWithAllowChangeArchiveStream() => Counts.GetCountOfChannelsWithAllowChangeArchiveStream();

        public int GetCountOfChannelsWithArchiveRecTempIsActive() => Counts.GetCountOfChannelsWithArchiveRecTempIsActive();

        public int GetCountOfChannelsWithArchiveIsActive() => Counts.GetCountOfChannelsWithArchiveIsActive();

        public int GetCountOfChannelsWithSelectedStreamForArchive(Gardalor.StreamTypes selectedStreamType) => Counts.GetCountOfChannelsWithSelectedStreamForArchive(selectedStreamType);

        public int GetCountOfChannelsWithSoundRecIsActive() => Counts.GetCountOfChannelsWithSoundRecIsActive();

        public int GetCountOfChannelsWithArchiveTypeBySchedule() => Counts.GetCountOfChannelsWithArchiveTypeBySchedule();

        public int GetCountOfChannelsWithRecordSpeedIsActive() => Counts.GetCountOfChannelsWithRecordSpeedIsActive();
}
}
