/*
 * Configurator entry point for the plugin. It opens the modal settings editor for a channel and
 * returns either the edited or the untouched settings. It builds the scheduled-report settings
 * control, wiring report content type changes into the capability object. It also exposes the
 * parking zones from the general settings as analyst zones, while per-channel zones stay empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Analysis;
using Gardalor.Analysis.VideoAnalysts;
using Gardalor;
using Gardalor.ScheduledReports;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Configurator.ScheduledReports;
using PlateRecognition.Common.Extensions;
using PlateRecognition.Common.Settings.AutoMarshal;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
	/// <summary>
	/// The Guid here is the same value parsed below to look up this plugin's general settings and
	/// to create its car context.
	/// </summary>
	[PluginGUILocalizedName("AutoVPRSPlugin.AutomarshalFullPluginName")]
	[Guid("5E779E1C-6AC9-4561-A004-1F4B11760B31")]
	[PluginHasSettings]
	internal class AutoMarshalClient : IVideoAnalystClient, IScheduledReportClient, IGeneralZonesAnalyst
	{
		#region Implementation of IVideoAnalystClient

		#region Implementation of IVideoAnalystTransportSettings

		public PluginSettings SetSettings(Guid channelId, ISettingsHost settingsHost, PluginSettings settings,
			object decodingService, IPluginClientToolSet pluginClientToolSet)
		{
			// Missing or wrong-type settings fall back to defaults, so the view model always gets
			// both objects.
			var channelSettings = settings.channelSpecificSettings as AutoMarshalChannelSettings
								?? AutoMarshalChannelSettings.GetDefaultSettings();
			var generalSettings = settings.generalSettings as AutoMarshalGeneralSettings
								?? AutoMarshalGeneralSettings.GetDefaultSettings();

			var context = new AutoMarshalSettingsVm(settingsHost,
			                              channelId,
			                              pluginClientToolSet,
			                              generalSettings,
			                              channelSettings);
			context.Initialize();

			var window = new AutoMarshalSettingsWindow
							 {
								 Owner = Application.Current?.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive),
								 DataContext = context,
								 SizeToContent = SizeToContent.WidthAndHeight
							 };
			// The handler is attached before the blocking ShowDialog and detached once the dialog
			// closes, so the view model keeps no reference to the window afterwards.
			context.SettingsImported += window.ContextOnSettingsImported;
			var settingsAreOk = window.ShowDialog();
			context.SettingsImported -= window.ContextOnSettingsImported;
			// ShowDialog returns a nullable bool: only true builds new settings from the view
			// model, and false or null hands back the incoming settings object unchanged.
			if (settingsAreOk ==  true)
			{
				return new PluginSettings
						   {
							   generalSettings = context.GetGeneralSettings(), 
							   channelSpecificSettings = context.GetChannelSettings()
						   };
			}
			return settings;
		}

		public UserControl CreateReportSettingsControl(IScheduledReportSettings reportSettings,
														IPluginClientToolSet pluginClientToolSet)
		{
			var platesScheduledReportSettings = reportSettings as AutoVPRSPlugin.PlateScheduledReportSettings ??
							AutoVPRSPlugin.PlateScheduledReportSettings.GetDefaultSettings();
			// Parking zones come from this plugin's general settings, or an empty list when none
			// are stored or they are of another type.
			var parkingZones = (pluginClientToolSet.ConfigReader.FindGeneralPluginSettings(Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31"))
				as AutoVPRSPlugin.GeneralSettings)?.ParkingZones ?? new List<Settings.ParkingZoneSettings>();
			var capability = new PlateScheduledReportCapability();
			var reportPresentationControl
				= new ScheduledReportSettingsControl(parkingZones, capability);
			var reportSettingsEditorVm = reportPresentationControl.ViewModel;
			// Keeps the capability's content type in step with the editor's selection and tells
			// the control to refresh.
			reportSettingsEditorVm.SelectedScheduledReportContentTypeChanged
				+= () =>
				   {
					   capability.ScheduledReportContentType = reportSettingsEditorVm.SelectedScheduledReportContentType;
					   reportPresentationControl.NotifyCapabilityChanged();
				   };

			// Guid.Empty is passed as the channel, so the context is not tied to a single channel.
			var clientContext = CarContext.Create(pluginClientToolSet, Guid.Empty, Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31"));
			reportSettingsEditorVm.Initialize(Guid.Parse("5E779E1C-6AC9-4561-A004-1F4B11760B31"),
											  clientContext,
											  platesScheduledReportSettings);
			reportPresentationControl.DataContext = reportSettingsEditorVm;
			return reportPresentationControl;
		}
		#endregion
		#region Implementation of IVideoAnalystMeaningfulZones

		public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
		{
			// No per-channel zones; zones are supplied from general settings by GetGeneralZones.
			return new List<VideoAnalystZone>();
		}

		public bool NeedFrameDecodingService()
		{
			return false;
		}

		public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
		{
			return channelSpecificSettings.CloneObject();
		}

		#endregion
		#endregion

		#region Implementation of IGeneralZonesAnalyst

		public List<VideoAnalystZone> GetGeneralZones(object generalSettings)
		{
			var zones = new List<VideoAnalystZone>();
			var settings = generalSettings as AutoVPRSPlugin.GeneralSettings;
			// Null or foreign settings, or no parking zone list, yield an empty zone list.
			if (settings == null || settings.ParkingZones == null)
				return zones;

			foreach (var parkingZoneSettingse in settings.ParkingZones)
			{
				// Each parking zone maps to one analyst zone with the same id and name.
				var zone = new VideoAnalystZone(parkingZoneSettingse.ZoneId, parkingZoneSettingse.ZoneName);
				zones.Add(zone);
			}
			return zones;
		}

		#endregion
	}
}
