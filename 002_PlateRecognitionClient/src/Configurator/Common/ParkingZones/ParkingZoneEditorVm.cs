/*
 * Edits one parking zone's settings object in place. Each editable property raises change
 * notification through the base view model and copies its value into the wrapped
 * ParkingZoneSettings, and several also mark themselves valid or invalid. Entry and exit cameras
 * are picked in two checkable channel trees. A check change rewrites the matching InChannels or
 * OutChannels list, refreshes the header text and recomputes two hints: one for cameras used in
 * both directions, and one for channels that sit on different servers. The delete, edit and rename
 * commands either toggle local state or raise events for an owning view model to handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Gardalor;
using Gardalor.GUI;
using AutoVPRSPlugin.Helpers;
using GUISDK;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Settings;

namespace PlateRecognition.Client.Configurator.Common.ParkingZones
{
	internal class ParkingZoneEditorVm : BaseViewModel
	{
		public ParkingZoneEditorVm(ParkingZoneSettings zoneSettings, ISecObjectDescription rootSecObjectDescription,
			Guid pluginId, IPluginsConfigReader configReader)
		{
			_configReader = configReader;
			ParkingZoneSettings = zoneSettings;
			RootSecObjectDescription = rootSecObjectDescription;
			PluginId = pluginId;
			// The starting values go through the property setters, so validity marks are set here
			// too and each value is written back to the settings. For example, a stored MaxCount
			// of 0 is flagged invalid at once.
			ZoneName = ParkingZoneSettings.ZoneName;
		    MaxAllowedTimeMinutes = ParkingZoneSettings.MaxAllowedTimeMinutes;
            MaxCount = ParkingZoneSettings.MaxCount;
		    // Settings keep the counting reset anchor in UTC; the editor shows local time, and the
		    // setter converts back.
		    ZeroCountingTime = ParkingZoneSettings.ZeroCountingTimeUtc.ToLocalTime();
		    CountingPeriodType = ParkingZoneSettings.CountingPeriodType;
			// Saved channel ids that are now disabled, or no longer have this plugin attached, do
			// not count. A zone whose only entry camera was disabled therefore starts with the
			// entry field flagged invalid.
			var allowedChannels = GetAllowedChannels();
			if (!allowedChannels.Where(ParkingZoneSettings.InChannels.Contains).Any())
			{
				MarkPropertyInvalid(() => EntryCamerasString);
			}

			if (!allowedChannels.Where(ParkingZoneSettings.OutChannels.Contains).Any())
			{
				MarkPropertyInvalid(() => ExitCamerasString);
			}

			// Each direction has its own tree, and that tree's check-change event rewrites the
			// matching channel list in the settings.
			ChannelsTreeBuilderForEntry = new CheckableChannelTreeBuilder();
			ChannelsTreeBuilderForEntry.CheckedStateChanged += OnEntryCamerasCheckedStateChanged;

			ChannelsTreeBuilderForExit = new CheckableChannelTreeBuilder();
			ChannelsTreeBuilderForExit.CheckedStateChanged += OnExitCamerasCheckedStateChanged;

			DeleteWorkTimeZoneCommand = new RelayCommand(OnDeletingZone);
			// Edit only raises EditModeChanging with this instance; the listener decides what
			// switching mode means.
			EditZoneCommand = new RelayCommand(o => { EditModeChanging?.Invoke(this); });

			RenameWorkTimeZoneCommand = new RelayCommand(o => { IsEditorInRenameMode = !IsEditorInRenameMode; });
		}

	    public event Action<ParkingZoneEditorVm> ZoneDeleting;
		public event Action<ParkingZoneEditorVm> EditModeChanging;

		public CheckableChannelTreeBuilder ChannelsTreeBuilderForEntry { get; }
		public CheckableChannelTreeBuilder ChannelsTreeBuilderForExit { get; }
		public ParkingZoneSettings ParkingZoneSettings { get; }
		public ICommand DeleteWorkTimeZoneCommand { get; }
		public ICommand RenameWorkTimeZoneCommand { get; }
		public ICommand EditZoneCommand { get; }
		public ISecObjectDescription RootSecObjectDescription { get; }
		public Guid PluginId { get; }

		/// <summary>
		///     Переменная хранит опознавательный признак того, что в данный момент в визуальном представлении зоны
		///     можно переименовать эту зону.
		/// </summary>
		public bool IsEditorInRenameMode
		{
			get => NotifyPropertyGet(() => IsEditorInRenameMode);
			set => NotifyPropertySet(() => IsEditorInRenameMode, value);
		}

		/// <summary>
		///     Переменная хранит опознавательный признак того, что в данный момент в визуальном представлении зоны в режиме
		///     редактирования.
		/// </summary>
		public bool IsEditorActive
		{
			get => NotifyPropertyGet(() => IsEditorActive);
			set => NotifyPropertySet(() => IsEditorActive, value);
		}

		public string EntryCamerasString
		{
			get => NotifyPropertyGet(() => EntryCamerasString);
			set
			{
				NotifyPropertySet(() => EntryCamerasString, value);
				// Empty text means no entry camera is checked, which makes the field invalid.
				if (string.IsNullOrEmpty(EntryCamerasString))
				{
					MarkPropertyInvalid(() => EntryCamerasString);
				}
				else
				{
					MarkPropertyValid(() => EntryCamerasString);
				}
			}
		}

		public string ExitCamerasString
		{
			get => NotifyPropertyGet(() => ExitCamerasString);
			set
			{
				NotifyPropertySet(() => ExitCamerasString, value);
				if (string.IsNullOrEmpty(ExitCamerasString))
				{
					MarkPropertyInvalid(() => ExitCamerasString);
				}
				else
				{
					MarkPropertyValid(() => ExitCamerasString);
				}
			}
		}

		public string ZoneName
		{
			get => NotifyPropertyGet(() => ZoneName);
			set
			{
				NotifyPropertySet(() => ZoneName, value);
				// The name goes straight into the settings with no validation.
				ParkingZoneSettings.ZoneName = value;
			}
		}

		/// <summary>
		/// Set only from the check-change handlers; bindings can read it but not write it.
		/// </summary>
		public string EntryExitCamerasHint
		{
			get => NotifyPropertyGet(() => EntryExitCamerasHint);
			private set => NotifyPropertySet(() => EntryExitCamerasHint, value);
		}

		/// <summary>
		/// Holds warning text rather than a flag: empty text means valid, and any text marks the
		/// property invalid.
		/// </summary>
		public string ZoneIsOnOneServer
		{
			get => NotifyPropertyGet(() => ZoneIsOnOneServer);
			set
			{
				NotifyPropertySet(() => ZoneIsOnOneServer, value);
				if (string.IsNullOrEmpty(ZoneIsOnOneServer))
				{
					MarkPropertyValid(() => ZoneIsOnOneServer);
				}
				else
				{
					MarkPropertyInvalid(() => ZoneIsOnOneServer);
				}
			}
		}

	    public int? MaxCount
	    {
	        get => NotifyPropertyGet(() => MaxCount);
	        set
	        {
	            NotifyPropertySet(() => MaxCount, value);
	            // A cleared field (null) leaves the previously stored count in the settings but
	            // still marks the property invalid. A value such as -3 is stored and marked
	            // invalid; only values above zero are valid.
	            if (MaxCount.HasValue)
	            {
	                ParkingZoneSettings.MaxCount = MaxCount.Value;
	            }

	            if (MaxCount.HasValue && MaxCount.Value > 0)
	            {
	                MarkPropertyValid(() => MaxCount);
	            }
	            else
	            {
	                MarkPropertyInvalid(() => MaxCount);
	            }
	        }
	    }

	    public double? MaxAllowedTimeMinutes
	    {
	        get => NotifyPropertyGet(() => MaxAllowedTimeMinutes);
	        set
	        {
	            NotifyPropertySet(() => MaxAllowedTimeMinutes, value);
	            // Same rule as MaxCount: null keeps the old stored value, and zero or negative
	            // values are stored but flagged invalid.
	            if (MaxAllowedTimeMinutes.HasValue)
	            {
	                ParkingZoneSettings.MaxAllowedTimeMinutes = MaxAllowedTimeMinutes.Value;
	            }

	            if (MaxAllowedTimeMinutes.HasValue && MaxAllowedTimeMinutes.Value > 0)
	            {
	                MarkPropertyValid(() => MaxAllowedTimeMinutes);
	            }
	            else
	            {
	                MarkPropertyInvalid(() => MaxAllowedTimeMinutes);
	            }
	        }
	    }

	    public DateTime ZeroCountingTime
	    {
	        get => NotifyPropertyGet(() => ZeroCountingTime);
	        set
	        {
	            NotifyPropertySet(() => ZeroCountingTime, value);
	            ParkingZoneSettings.ZeroCountingTimeUtc = ZeroCountingTime.ToUniversalTime();
	        }
	    }

	    public ResetPeriodType CountingPeriodType
	    {
	        get => NotifyPropertyGet(() => CountingPeriodType);
	        set
	        {
	            NotifyPropertySet(() => CountingPeriodType, value);
	            ParkingZoneSettings.CountingPeriodType = value;
	        }
	    }


	    /// <summary>
	    /// Returns ids of enabled channels under the root that list this plugin id among their
	    /// attached analysts.
	    /// </summary>
	    public List<Guid> GetAllowedChannels()
		{
			return
				RootSecObjectDescription.GetAllChildrenChannelDescriptions()
					.Where(camera => !camera.IsDisabled)
					.Where(camera => camera.AttachedAnalysts.Contains(PluginId))
					.Select(camera => camera.Id).ToList();
		}

		/// <summary>
		/// Builds the header text from the descriptions of the channels currently checked in the
		/// given tree.
		/// </summary>
		private static string UpdateHeaderCamerasText(CheckableChannelTreeBuilder channelsTreeBuilder)
		{
			var checkedChannels = channelsTreeBuilder.GetCheckedChannels();
			return checkedChannels.Select(ch => ch.Description).GetCamerasString();
		}

		private void OnEntryCamerasCheckedStateChanged(object obj)
		{
			EntryCamerasString = UpdateHeaderCamerasText(ChannelsTreeBuilderForEntry);
			var checkedIds = ChannelsTreeBuilderForEntry.GetCheckedChannelsIds();
			// Clear followed by AddRange replaces the contents but keeps the same list instance.
			ParkingZoneSettings.InChannels.Clear();
			ParkingZoneSettings.InChannels.AddRange(checkedIds);
			// The hints are computed after the list update because they read InChannels and
			// OutChannels.
			EntryExitCamerasHint = GetEntryExitCamerasHint();
			ZoneIsOnOneServer = GetZoneIsOnOneServerHint();
		}

		private void OnExitCamerasCheckedStateChanged(object obj)
		{
			ExitCamerasString = UpdateHeaderCamerasText(ChannelsTreeBuilderForExit);
			var checkedIds = ChannelsTreeBuilderForExit.GetCheckedChannelsIds();
			ParkingZoneSettings.OutChannels.Clear();
			ParkingZoneSettings.OutChannels.AddRange(checkedIds);
			EntryExitCamerasHint = GetEntryExitCamerasHint();
			ZoneIsOnOneServer = GetZoneIsOnOneServerHint();
		}

		private string GetEntryExitCamerasHint()
		{
			// For example, In {A,B} and Out {B,C} give {B}, so the hint names only B's
			// description.
			var entryExitChannelsIds = ParkingZoneSettings.InChannels
				.Where(inChannel => ParkingZoneSettings.OutChannels.Contains(inChannel))
				.ToList();
			if (!entryExitChannelsIds.Any())
			{
				return string.Empty;
			}

			var entryExitChannelsString = RootSecObjectDescription.GetAllChildrenChannelDescriptions()
				.Where(ch => entryExitChannelsIds.Contains(ch.Id))
				.GetCamerasString();
			// The hint text is formatted with the UseDirection text and the list of cameras used
			// for both entry and exit.
			return string.Format(WindowPluginSettings.EntryExitCamerasHint, WindowPluginSettings.UseDirection,
				entryExitChannelsString);
		}

		private string GetZoneIsOnOneServerHint()
		{
			var channels = new List<Guid>();
			channels.AddRange(ParkingZoneSettings.InChannels);
			channels.AddRange(ParkingZoneSettings.OutChannels);
			// With no channels chosen there is nothing to compare, so no warning is given.
			if (channels.Count == 0)
			{
				return string.Empty;
			}

			// The first channel's server is the reference. The warning is returned when any
			// channel's server id differs, e.g. A and B on S1 with C on S2.
			var firstServerId = _configReader.GetServerIdByChannel(channels[0]);
			var areChannelsFromTheSameServer =
				channels.Any(id => _configReader.GetServerIdByChannel(id) != firstServerId);
			if (!areChannelsFromTheSameServer)
			{
				return string.Empty;
			}

			return WindowPluginSettings.OneServerPerZone;
		}

		private void OnDeletingZone(object o)
		{
			// The editor is deactivated and EditModeChanging is raised before ZoneDeleting, so
			// listeners see the edit mode end before the zone is removed.
			IsEditorActive = false;
			EditModeChanging?.Invoke(this);
			ZoneDeleting?.Invoke(this);
		}

		/// <summary>
		/// Used only to look up which server each channel belongs to.
		/// </summary>
		private readonly IPluginsConfigReader _configReader;
	}
}
