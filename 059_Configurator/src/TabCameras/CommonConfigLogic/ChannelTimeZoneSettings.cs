/*
 * Holds two forms of the time-zone settings: one passes straight through to a single channel, the
 * other writes each value to every channel in a list. The multi-channel form keeps its own fields,
 * so its getters return the last value set rather than the channels' values, and they stay null
 * until something is set.
 */
using System.Collections.Generic;
using Gardalor.Config;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	// IChannelTimeZoneSettings is declared (with its members) in IChannelArchiveSettings.cs.
	internal class ChannelTimeZoneSettings : IChannelTimeZoneSettings
    {
		private readonly SecChannel _secChannel;

		public ChannelTimeZoneSettings(SecChannel secChannel)
        {
			_secChannel = secChannel;
        }

        public string CustomTimeZoneId
        {
			get => _secChannel.CustomTimeZoneId;
			set => _secChannel.CustomTimeZoneId = value;
        }

        public bool? UseCustomTimeZone
        {
			get => _secChannel.UseCustomTimeZone;
			// GetValueOrDefault turns null into false.
			set => _secChannel.UseCustomTimeZone = value.GetValueOrDefault();
        }

        public int GetAffectedChannelsCount()
        {
			return 1;
        }
    }

	internal class MultiChannelTimeZoneSettings : IChannelTimeZoneSettings
	{
		private readonly List<SecChannel> _secChannels;
		private bool? _useCustomTimeZone;
		private string _customTimeZoneId;

		public MultiChannelTimeZoneSettings(List<SecChannel> secChannels)
		{
			_secChannels = secChannels;
		}

		public string CustomTimeZoneId
		{
			get => _customTimeZoneId;
			set
			{
				_customTimeZoneId = value;
				// A null id is kept but not written, so the channels keep their own ids; a null
				// UseCustomTimeZone is handled the same way.
				if (_customTimeZoneId == null) return;

				foreach (var secChannel in _secChannels)
				{
					secChannel.CustomTimeZoneId = value;
				}
			}
		}

		public bool? UseCustomTimeZone
		{
			get => _useCustomTimeZone;
			set
			{
				_useCustomTimeZone = value;
				if (!_useCustomTimeZone.HasValue) return;

				foreach (var secChannel in _secChannels)
				{
					secChannel.UseCustomTimeZone = _useCustomTimeZone.Value;
				}
			}
		}

		public int GetAffectedChannelsCount()
		{
			return _secChannels.Count;
		}
	}
}
