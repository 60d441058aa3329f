/*
 * Describes one parking zone: its identity, capacity, the entry and exit channels that feed its
 * count, the allowed stay time and the counter-reset schedule. New zones get a fresh Guid. The
 * copy constructor keeps that Guid but gives the copy its own channel lists.
 */
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PlateRecognition.Settings
{
	[Serializable]
	[System.AlarusSerializable()]
	public class ParkingZoneSettings
	{
		private Guid _zoneId;
		private string _zoneName;
		private int _maxCount;
		private List<Guid> _inChannels;
		private List<Guid> _outChannels;
		private double _maxAllowedTimeMinutes;
		private DateTime _zeroCountingTimeUtc;
		private ResetPeriodType _countingPeriodType;

		/// <summary>
		/// A new zone gets a new Guid, a capacity of 50, a 60-minute allowed stay, the current UTC
		/// time as its last reset and no periodic reset.
		/// </summary>
		public ParkingZoneSettings(string name)
		{
			_zoneId = Guid.NewGuid();
			_zoneName = name;
			_maxCount = 50;
			_inChannels = new List<Guid>();
			_outChannels = new List<Guid>();
			_maxAllowedTimeMinutes = 60;
			_zeroCountingTimeUtc = DateTime.UtcNow;
			_countingPeriodType = ResetPeriodType.None;
		}

		/// <summary>
		/// Copies the same ZoneId, so the copy stands for the same zone. The channel lists are
		/// copied, so editing them leaves the source unchanged.
		/// </summary>
		public ParkingZoneSettings(ParkingZoneSettings other)
		{
			_zoneId = other.ZoneId;
			_zoneName = other.ZoneName;
			_maxCount = other.MaxCount;
			_inChannels = new List<Guid>(other.InChannels);
			_outChannels = new List<Guid>(other.OutChannels);
			_maxAllowedTimeMinutes = other.MaxAllowedTimeMinutes;
			_zeroCountingTimeUtc = other.ZeroCountingTimeUtc;
			_countingPeriodType = other.CountingPeriodType;
		}

		/// <summary>
		/// ZoneId has no setter and is fixed by the constructors.
		/// </summary>
		public Guid ZoneId => _zoneId;

		public string ZoneName
		{
			get => _zoneName;
			set => _zoneName = value;
		}

		public int MaxCount
		{
			get => _maxCount;
			set => _maxCount = value;
		}

		/// <summary>
		/// The lists are handed out directly, so callers add or remove channels in place.
		/// </summary>
		public List<Guid> InChannels => _inChannels;

		public List<Guid> OutChannels => _outChannels;

		/// <summary>
		/// Builds a new union of entry and exit channels on each read, with duplicates dropped. For
		/// example, In {A, B} and Out {B, C} give three entries.
		/// </summary>
		public IReadOnlyList<Guid> AllChannels
		{
			get
			{
				var distinct = new HashSet<Guid>(_inChannels);
				foreach (var channelId in _outChannels)
				{
					distinct.Add(channelId);
				}
				return distinct.ToList();
			}
		}

		public double MaxAllowedTimeMinutes
		{
			get => _maxAllowedTimeMinutes;
			set => _maxAllowedTimeMinutes = value;
		}

		/// <summary>
		/// Время последнего зануления счетчика
		/// </summary>
		public DateTime ZeroCountingTimeUtc
		{
			get => _zeroCountingTimeUtc;
			set => _zeroCountingTimeUtc = value;
		}

		public ResetPeriodType CountingPeriodType
		{
			get => _countingPeriodType;
			set => _countingPeriodType = value;
		}

		/// <summary>
		/// The name is the localized default zone name followed by " 1".
		/// </summary>
		public static ParkingZoneSettings GetDefaultZone()
		{
			return new ParkingZoneSettings($"{Strings.MacroscopSDK.ZoneDefaultName} 1");
		}
	}
}
