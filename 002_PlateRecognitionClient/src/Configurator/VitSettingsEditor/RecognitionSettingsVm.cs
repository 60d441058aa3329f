/*
 * Edits one channel's plate recognition settings through bindable properties. The constructor
 * copies values from a ChannelSettings into those properties and builds two child view models: one
 * for countries and templates, and one for additional settings. Commands open modal editors, and
 * each editor's result is copied back only when OK is pressed. UpdateSettings writes the
 * properties into the caller's settings. If additional settings were imported, it hands back the
 * settings held since construction instead. The validity of the templates view model is mirrored
 * into this view model's validation state.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Gardalor;
using Gardalor.GUI;
using Gardalor.Analysis;
using AutoVPRSPlugin;
using AutoVPRSPlugin.Util;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.AutoVPRSPlugin;
using PlateRecognition.Client.Configurator.Common;
using PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor;
using PlateRecognition.Client.Configurator.Common.AdditionalSettings;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
	internal class RecognitionSettingsVm : BaseViewModel
	{
		/// <summary>
		/// Re-raised whenever the additional settings view model reports an import, so owners can
		/// react without reaching that child directly.
		/// </summary>
		public event Action SettingsImported;

		[InjectableField]
		private readonly IWindowPresenter _windowPresenter;

		/// <summary>
		/// Shared by the countries, plate size and direction dialogs; the additional settings
		/// dialog builds its own options with OK and Cancel buttons.
		/// </summary>
		private readonly WindowPresenterOptions _windowPresenterOptions;
		private readonly ISettingsHost _settingsHost;
		private readonly Guid _channelId;
		private readonly ChannelSettings _settings;
		private readonly AdditionalSettingsVm _additionalSettingsVm;

		/// <summary>
		/// Heights of the plate size rectangles shown in the size editor. They start at half of
		/// each width and are kept only here between editor openings; UpdateSettings never saves
		/// them.
		/// </summary>
		private double _minHeight;
		private double _maxHeight;

		public TemplatesSettingsVm TemplatesSettingsVm
		{
			get { return NotifyPropertyGet(() => TemplatesSettingsVm); }
			// Unsubscribes the old instance before replacing it, so a replaced instance, such as
			// the one swapped out in SetCountries, can no longer change this view model's
			// validation state.
			set
			{
				if (TemplatesSettingsVm != null)
				{
					TemplatesSettingsVm.AreAllPropertiesValidChanged -= OnTemplatesValidationStatusChanged;
				}

				NotifyPropertySet(() => TemplatesSettingsVm, value);

				// A null value leaves no subscription and keeps the previous validation mark.
				if (value == null)
					return;

				TemplatesSettingsVm.AreAllPropertiesValidChanged += OnTemplatesValidationStatusChanged;
				// Syncs the validation state at once, because the new instance may already be
				// invalid before it raises any change event.
				OnTemplatesValidationStatusChanged();
			}
		}

		public VodiMotiondir Direction
		{
			get { return NotifyPropertyGet(() => Direction); }
			set { NotifyPropertySet(() => Direction, value); }
		}

		public bool PluginUseDirection
		{
			get { return NotifyPropertyGet(() => PluginUseDirection); }
			set { NotifyPropertySet(() => PluginUseDirection, value); }
		}

		public double TimeSecNotRecognizeSamePlate
		{
			get { return NotifyPropertyGet(() => TimeSecNotRecognizeSamePlate); }
			set { NotifyPropertySet(() => TimeSecNotRecognizeSamePlate, value); }
		}

		public double PlateMinWidth
		{
			get { return NotifyPropertyGet(() => PlateMinWidth); }
			set { NotifyPropertySet(() => PlateMinWidth, value); }
		}

		public double PlateMaxWidth
		{
			get { return NotifyPropertyGet(() => PlateMaxWidth); }
			set { NotifyPropertySet(() => PlateMaxWidth, value); }
		}

		public List<Rect> FrameAnalysisZones
		{
			get { return NotifyPropertyGet(() => FrameAnalysisZones); }
			set { NotifyPropertySet(() => FrameAnalysisZones, value); }
		}

		public bool UseDnnDetector
		{
			get { return NotifyPropertyGet(() => UseDnnDetector); }
			set { NotifyPropertySet(() => UseDnnDetector, value); }
		}

		public bool UseDnnAnalyser
		{
			get { return NotifyPropertyGet(() => UseDnnAnalyser); }
			set { NotifyPropertySet(() => UseDnnAnalyser, value); }
		}

		public bool UsePreciseAnalysis
		{
			get { return NotifyPropertyGet(() => UsePreciseAnalysis); }
			set { NotifyPropertySet(() => UsePreciseAnalysis, value); }
		}

		public bool UseExtraAngleAnalysis
		{
			get { return NotifyPropertyGet(() => UseExtraAngleAnalysis); }
			set { NotifyPropertySet(() => UseExtraAngleAnalysis, value); }
		}

		public bool UseExtraRangesAnalysis
		{
			get { return NotifyPropertyGet(() => UseExtraRangesAnalysis); }
			set { NotifyPropertySet(() => UseExtraRangesAnalysis, value); }
		}

		public uint PlateStarMax
		{
			get { return NotifyPropertyGet(() => PlateStarMax); }
			set { NotifyPropertySet(() => PlateStarMax, value); }
		}

		public uint PlateProbabilityMin
		{
			get { return NotifyPropertyGet(() => PlateProbabilityMin); }
			set { NotifyPropertySet(() => PlateProbabilityMin, value); }
		}

		public ICommand SetSearchZonesCommand { get; }
		public ICommand SetPlateSizeCommand { get; }
		public ICommand SetCountriesCommand { get; }
		public ICommand OpenAdditionalSettingsCommand { get; }
		public ICommand OpenDirectionSettingsCommand { get; }

		public RecognitionSettingsVm(ISettingsHost settingsHost, Guid channelId, IPluginClientToolSet toolSet, ChannelSettings settings)
		{
			_settingsHost = settingsHost;
			_channelId = channelId;
			_settings = settings;
			_windowPresenterOptions = new WindowPresenterOptions();

			// Assigned through the property setter, so the validation subscription and the first
			// validity check happen here.
			TemplatesSettingsVm = new TemplatesSettingsVm(settings.AutoVPRSCountries);
			_additionalSettingsVm = new AdditionalSettingsVm(toolSet, settings, channelId);
			// The child's import event is forwarded through RaiseSettingsImported.
			_additionalSettingsVm.SettingsImported += RaiseSettingsImported;

			PlateMinWidth = settings.PlateMinSize;
			PlateMaxWidth = settings.PlateMaxSize;

			FrameAnalysisZones = settings.FrameAnalisedZones;

			UseDnnDetector = settings.UseDnnDetector;
			UseDnnAnalyser = settings.UseDnnAnalyser;
			UsePreciseAnalysis = settings.UsePreciseAnalysis;
			UseExtraAngleAnalysis = settings.UseExtraAngleAnalysis;
			UseExtraRangesAnalysis = settings.UseExtraRangesAnalysis;

			PlateStarMax = settings.PlateStarMax;
			PlateProbabilityMin = settings.PlateProbabilityMin;

			Direction = settings.PluginMotionDirection;
			PluginUseDirection = settings.PluginUseDirection;
			TimeSecNotRecognizeSamePlate = settings.TimeSecNotRecognizeSamePlate;

			// Initial heights follow the widths, which must be assigned first. For example, a
			// PlateMinWidth of 0.2 gives _minHeight 0.1.
			_minHeight = PlateMinWidth / 2;
			_maxHeight = PlateMaxWidth / 2;

			SetSearchZonesCommand = new RelayCommand(SetSearchZones);
			SetPlateSizeCommand = new RelayCommand(SetPlateSize);
			SetCountriesCommand = new RelayCommand(SetCountries);
			OpenAdditionalSettingsCommand = new RelayCommand(OpenAdditionalSettings);
			OpenDirectionSettingsCommand = new RelayCommand(SetDirection);
		}

		/// <summary>
		/// Taken by ref so the import branch can replace the caller's whole value rather than
		/// editing fields on it.
		/// </summary>
		public void UpdateSettings(ref ChannelSettings settings)
		{
			// if additional settings have been imported, use those on next save/save_close.
			// otherwise use modified values of Plate recognizing settings.

			if (_additionalSettingsVm.IsSettingsImported)
			{
				// After an import, the edited properties on this view model are ignored and the
				// held settings win.
				settings = _settings;
				return;
			}

			// countries
			settings.AutoVPRSCountries = TemplatesSettingsVm.GetCheckedCountriesWithTemplates();
			// This flag is the one UpdateCountriesFromParser reads on the held settings to decide
			// where the country list comes from.
			settings.UseConfCountrySettings = true;

			// plate sizes
			settings.PlateMinSize = PlateMinWidth;
			settings.PlateMaxSize = PlateMaxWidth;

			// zones
			settings.FrameAnalisedZones = FrameAnalysisZones;

			// ipl recognition api
			settings.UseDnnDetector = UseDnnDetector;
			settings.UseDnnAnalyser = UseDnnAnalyser;

			// plate recognition flags
			settings.UsePreciseAnalysis = UsePreciseAnalysis;
			settings.UseExtraAngleAnalysis = UseExtraAngleAnalysis;
			settings.UseExtraRangesAnalysis = UseExtraRangesAnalysis;
		 
			// confidence settings

			settings.PlateStarMax = PlateStarMax;
			settings.PlateProbabilityMin = PlateProbabilityMin;

			// direction

			settings.PluginMotionDirection = Direction;
			settings.PluginUseDirection = PluginUseDirection;
			settings.TimeSecNotRecognizeSamePlate = TimeSecNotRecognizeSamePlate;
		}

		public void UpdateCountriesFromParser(SettingsWithAllowedCountries receivedSettings)
		{
			// When the held settings use configured countries, the received channel's list is
			// taken; otherwise the countries currently checked in the templates view model are
			// kept.
			List<AutoVPRSCountry> serverCountries = _settings.UseConfCountrySettings ? receivedSettings.ChannelSettings.AutoVPRSCountries : TemplatesSettingsVm.GetCheckedCountriesWithTemplates();

			TemplatesSettingsVm.UpdateCountriesFromParser(receivedSettings.AllAllowedCountries, serverCountries);
			// The received settings file lines become the additional settings view model's server
			// content.
			_additionalSettingsVm.ServerSettingFileContent = new SettingsFileContent(receivedSettings.SettingsFileLines);
		}

		private void RaiseSettingsImported()
		{
			SettingsImported?.Invoke();
		}

		private void OpenAdditionalSettings(object o)
		{
			WindowPresenterOptions wo = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel);
			_windowPresenter.ShowOkCancel(_additionalSettingsVm, wo);
		}

		private void SetCountries(object o)
		{
			// Edits a copy so that Cancel leaves the current countries untouched.
			TemplatesSettingsVm copy = TemplatesSettingsVm.Copy();

			_windowPresenter.ShowOkCancel(copy, _windowPresenterOptions);

			if (!copy.IsOkPressed)
				return;

			// copy new input to current.
			TemplatesSettingsVm = copy;
		}

		private void SetSearchZones(Object o)
		{
			var editorWindow = new PaZoneEditorWindow {Title = WindowPluginSettings.TitleZones};
			// Registered before the dialog opens, so the zone editor receives the channel's frames
			// while it is shown.
			_settingsHost.SetFramesHandler(editorWindow.OnNewFrameCame);
			editorWindow.ValueZones = FrameAnalysisZones;
			
			// ShowDialog returns a nullable bool, so both false and null leave the zones
			// unchanged.
			if (editorWindow.ShowDialog() != true)
				return;
			
			FrameAnalysisZones = editorWindow.ValueZones;
		}

		private void SetPlateSize(object o)
		{
			// Only the Width and Height of these rectangles are read back. For example, a min
			// width of 0.2 with height 0.1 opens as a 0.2 by 0.1 rectangle placed at 0.1, 0.1.
			var pmin = new Rect(0.1, 0.1, PlateMinWidth, _minHeight);
			var pmax = new Rect(0.5, 0.5, PlateMaxWidth, _maxHeight);

			var vme = new MinMaxSizeEditorVm(_channelId, pmin, pmax);

			_windowPresenter.ShowOkCancel(vme, _windowPresenterOptions);

			if (!vme.IsOkPressed)
				return;

			// Only the widths reach the settings. The heights are stored in fields so the next
			// opening shows the edited size.
			PlateMinWidth = vme.RelativeRectMin.Width;
			PlateMaxWidth = vme.RelativeRectMax.Width;

			_minHeight = vme.RelativeRectMin.Height;
			_maxHeight = vme.RelativeRectMax.Height;
		}

		private void SetDirection(object o)
		{
			// The direction editor starts from the current direction and receives frames from the
			// host the same way the zone editor does.
			var dirVm = new DirectionEditorViewModel(Direction);
			_settingsHost.SetFramesHandler(dirVm.OnNewFrameCame);

			_windowPresenter.ShowOkCancel(dirVm, _windowPresenterOptions);

			if (!dirVm.IsOkPressed)
				return;

			// Direction is replaced only on OK; PluginUseDirection is not touched by this editor.
			Direction = dirVm.Dir;
		}
		
		/// <summary>
		/// Marks the TemplatesSettingsVm property valid or invalid to match the child, so
		/// validation of this view model reflects country and template errors.
		/// </summary>
		private void OnTemplatesValidationStatusChanged()
		{
			if (TemplatesSettingsVm.AreAllPropertiesValid)
			{
				MarkPropertyValid(() => TemplatesSettingsVm);
			}
			else
			{
				MarkPropertyInvalid(() => TemplatesSettingsVm);
			}
		}
	}
}
