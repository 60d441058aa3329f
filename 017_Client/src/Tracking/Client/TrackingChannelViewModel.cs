/*
 * A view model for one tracking channel's settings. It is built from TrackingChannelSettings and
 * exposes the alert zones as AlertZoneViewModels, along with the object size limits, the detection
 * zone and the advanced tracking flag. Commands add and delete alerts, save each alert, and open
 * the size and zone editors through the injected window presenter. ToChannelSettings packs the
 * current state back into a settings object. Every alert's PropertyChanged re-runs ValidateAlerts,
 * which marks Alerts invalid when the list is empty or any alert fails its own checks.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Tracking.Common;
using Gardalor;
using Gardalor.GUI;
using CommonTools;
using CommonTools.Algorithms.Tracking;
using GUISDK;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Plugins.Tracking;
using Localization;

namespace Tracking.Client
{
	/// <summary>
	/// Модель представления настроек канала
	/// </summary>
	internal class TrackingChannelViewModel : BaseViewModel
	{
		#region Fields

		[InjectableField]
		private readonly WindowPresenter _windowPresenter;
		private readonly WindowPresenterOptions _options;
		private readonly ICommand _addNewAlertCommand;
		private readonly ICommand _deleteAlertCommand;
		private readonly ICommand _saveSettingsCommand;
		private readonly ICommand _updateObjectSizesCommand;
		private readonly ICommand _setupDetectionZoneCommand;
		private readonly Guid _channelId;
		private readonly ObservableCollection<AlertZoneViewModel> _alerts;

		#endregion

		#region ctor

		public TrackingChannelViewModel(Guid channelId, TrackingChannelSettings channelSettings)
		{
			_channelId = channelId;

			// A null stored zone gives an empty ZoneBase; otherwise a new ZoneBase is built from
			// the stored zone's Map.
			DetectionZone = channelSettings.Zone == null ? new ZoneBase() : new ZoneBase(channelSettings.Zone.Map);
			_options = new WindowPresenterOptions(false, default(WindowBottomButtons), default(WindowPresenterColorScheme), true);

			// Each alert view model is subscribed here so that any change to one of its properties
			// revalidates the whole list.
			var alets = channelSettings.Alerts.Select(alert =>
			{
				var vm = new AlertZoneViewModel(alert, channelSettings.UseAdvancedTracking);
				vm.PropertyChanged += OnAlertPropertyChanged;

				return vm;
			}).ToList();
			_alerts = new ObservableCollection<AlertZoneViewModel>(alets);
			// Must run after _alerts is assigned because it reads Alerts; settings with no alerts
			// start out invalid.
			ValidateAlerts();

			MinObjectSize = channelSettings.MinObjectSize;
			MaxObjectSize = channelSettings.MaxObjectSize;
			// Runs after the alerts exist because the setter pushes the flag into every alert.
			UseAdvancedTracking = channelSettings.UseAdvancedTracking;

			_addNewAlertCommand = new RelayCommand(AddNewAlert);
			_deleteAlertCommand = new RelayCommand(DeleteSelectedAlert);
			_saveSettingsCommand = new RelayCommand(SaveSettings);
			_updateObjectSizesCommand = new RelayCommand(UpdateObjectSizes);
			_setupDetectionZoneCommand = new RelayCommand(SetupDetectionZone);

			// Null when the channel has no alerts.
			SelectedAlert = Alerts.FirstOrDefault();
		}

		#endregion

		#region AddNewAlertCommand

		public ICommand AddNewAlertCommand
		{
			get { return _addNewAlertCommand; }
		}

		#endregion

		#region DeleteAlertCommand

		public ICommand DeleteAlertCommand
		{
			get { return _deleteAlertCommand; }
		}

		#endregion

		#region SaveSettingsCommand

		public ICommand SaveSettingsCommand
		{
			get { return _saveSettingsCommand; }
		}

		#endregion

		#region UpdateObjectSizesCommand

		public ICommand UpdateObjectSizesCommand
		{
			get { return _updateObjectSizesCommand; }
		}

		#endregion

		#region SetupDetectionZoneCommand

		public ICommand SetupDetectionZoneCommand
		{
			get { return _setupDetectionZoneCommand; }
		}

		#endregion

		#region ChannelId

		public Guid ChannelId
		{
			get { return _channelId; }
		}

		#endregion

		#region DetectionZone

		public ZoneBase DetectionZone { get; set; }

		#endregion

		#region UseAdvancedTracking

		public bool UseAdvancedTracking
		{
			get { return NotifyPropertyGet(() => UseAdvancedTracking); }
			// Alerts added later get the flag through their constructor in AddNewAlert rather than
			// through this loop.
			set
			{
				NotifyPropertySet(() => UseAdvancedTracking, value);

				foreach (var alert in Alerts)
					alert.UseAdvancedTracking = UseAdvancedTracking;
			}
		}

		#endregion

		#region MinObjectSize

		public Rect MinObjectSize
		{
			get { return NotifyPropertyGet(() => MinObjectSize); }
			set { NotifyPropertySet(() => MinObjectSize, value); }
		}

		#endregion

		#region MaxObjectSize

		public Rect MaxObjectSize
		{
			get { return NotifyPropertyGet(() => MaxObjectSize); }
			set { NotifyPropertySet(() => MaxObjectSize, value); }
		}

		#endregion

		#region IsErrorOccurred

		public bool IsErrorOccurred
		{
			get { return NotifyPropertyGet(() => IsErrorOccurred); }
			set { NotifyPropertySet(() => IsErrorOccurred, value); }
		}

		#endregion

		#region Alerts

		public ObservableCollection<AlertZoneViewModel> Alerts
		{
			get { return _alerts; }
		}

		#endregion

		#region SelectedAlert

		public AlertZoneViewModel SelectedAlert
		{
			get { return NotifyPropertyGet(() => SelectedAlert); }
			set { NotifyPropertySet(() => SelectedAlert, value); }
		}

		#endregion

		/// <summary>
		/// Each alert is converted with ToAlertZone; DetectionZone is passed as the instance
		/// currently held.
		/// </summary>
		public TrackingChannelSettings ToChannelSettings()
		{
			var alerts = Alerts.Select(vm => vm.ToAlertZone()).ToList();
			return new TrackingChannelSettings(alerts, MinObjectSize, MaxObjectSize, DetectionZone, UseAdvancedTracking);
		}

		#region Private stuff

		private void OnAlertPropertyChanged(object _, PropertyChangedEventArgs __)
		{
			ValidateAlerts();
		}

		private void ValidateAlerts()
		{
			// For example, zero alerts count as invalid and show the count hint even though no
			// single alert is invalid.
			bool isValid = Alerts.Any() && Alerts.All(a => a.AreAllPropertiesValid);
			if (isValid)
				MarkPropertyValid(() => Alerts);
			else
				MarkPropertyInvalid(() => Alerts, Strings.Plugins.HardHatDetection.AlertsCountHint);
		}

		private void AddNewAlert(object param)
		{
			// The command parameter carries the zone type; a null or other parameter is ignored.
			if (!(param is AlertZoneType))
				return;
			var alertType = (AlertZoneType)param;
			var defaultAlert = new TrackingAlertZone(alertType);

			// The default name is made unique against the existing alert names with the " {0}"
			// suffix format. The zone is then rebuilt because the name is set only through the
			// constructor.
			var uniqueName = UniqueNameGenerator.GenerateUniqueName(defaultAlert.Name, Alerts.Select(ac => ac.Name), " {0}");

			defaultAlert = new TrackingAlertZone(defaultAlert.ZoneId, uniqueName, defaultAlert.Type, defaultAlert.Points, defaultAlert.Direction,
				defaultAlert.Time, defaultAlert.DetectionClasses, defaultAlert.DetectionSubClasses);


			var alertVm = new AlertZoneViewModel(defaultAlert, UseAdvancedTracking);
			alertVm.PropertyChanged += OnAlertPropertyChanged;

			// The new alert becomes the selection and is validated along with the rest.
			Alerts.Add(alertVm);
			SelectedAlert = Alerts.LastOrDefault();
			ValidateAlerts();
		}

		private void DeleteSelectedAlert(object param)
		{
			var canDelete = SelectedAlert != null && Alerts.Any();
			if (!canDelete)
				return;

			// The index is taken before removal, so the selection moves to the alert that slides
			// into the same slot. Example with three alerts: deleting index 2 gives idx 2 >= Count
			// 2, so the last alert (index 1) is selected. Deleting index 0 selects the former
			// index 1. An emptied list gives null.
			var idx = Alerts.IndexOf(SelectedAlert);
			// Unsubscribes before removing so the removed alert no longer triggers validation.
			SelectedAlert.PropertyChanged -= OnAlertPropertyChanged;
			Alerts.Remove(SelectedAlert);

			SelectedAlert = idx >= Alerts.Count
				? Alerts.LastOrDefault()
				: Alerts.ElementAtOrDefault(idx);

			ValidateAlerts();
		}

		private void SaveSettings(object param)
		{
			foreach (var alert in Alerts)
				alert.SaveSettings();
		}

		/// <summary>
		/// The result is read right after ShowOkCancel returns; on cancel both sizes stay
		/// unchanged.
		/// </summary>
		private void UpdateObjectSizes(object param)
		{
			const int currentRecommendedWidth = 480;
			const int currentRecommendedHeight = 640;

			var vm = new MinMaxSizeEditorVm(ChannelId, MinObjectSize, MaxObjectSize, true, currentRecommendedWidth, currentRecommendedHeight, minFitsToMinimalResolution: false);

			_windowPresenter.ShowOkCancel(vm, _options);

			if (!vm.IsOkPressed)
				return;

			// New Rects are built from the editor's relative rectangles; assigning them raises
			// change notifications for the bound size properties.
			MinObjectSize = new Rect(vm.RelativeRectMin.X, vm.RelativeRectMin.Y, vm.RelativeRectMin.Width, vm.RelativeRectMin.Height);
			MaxObjectSize = new Rect(vm.RelativeRectMax.X, vm.RelativeRectMax.Y, vm.RelativeRectMax.Width, vm.RelativeRectMax.Height);
		}

		private void SetupDetectionZone(object param)
		{
			// The editor works on a new ZoneBase built from the current map, and on cancel
			// DetectionZone is left untouched.
			var drawingZone = new ZoneBase(DetectionZone.Map);
			var selectedZone = new System.Collections.ObjectModel.Collection<ZoneBase> { drawingZone };
			var vm = new ZoneEditorVm(ChannelId, selectedZone, 1);

			_windowPresenter.ShowOkCancel(vm, _options);

			if (!vm.IsOkPressed)
				return;

			var zone = vm.Zones;
			var newZoneHasAnyPoints = zone == null || zone.Any();
			// An empty zone list from the editor keeps the current detection zone.
			if (!newZoneHasAnyPoints)
				return;

			// Only the first returned zone is used.
			DetectionZone = new ZoneBase(zone[0].Map);
		}

		#endregion
	}
}
