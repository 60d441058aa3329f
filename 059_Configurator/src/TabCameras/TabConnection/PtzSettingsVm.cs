/*
 * View model for the PTZ section of camera connection settings. It works out whether the device
 * type supports PTZ and holds whether PTZ is active. Each change to the active state is written
 * into the shared ICameraFeaturesSettings and raises SettingsChanged. Each change to either flag
 * rebuilds the input of an ApplyingChannelsCountValidator, whose result comes back through an
 * event as PtzValidationResult. It also opens the tour editor and hands the decoding and time zone
 * services to the view for the PTZ test.
 */
using System;
using System.Windows.Input;
using Gardalor.Config.ConfigProviding;
using Gardalor;
using Gardalor.GUI;
using GUISDK.Helpers;
using Configurator.SettingsValidator;
using Configurator.SettingsValidator.Connection;
using Configurator.TabCameras.TabConnection.PtzTours;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabConnection
{
	internal class PtzSettingsVm : BaseViewModel
	{
		/// <summary>
		/// This field is set by injection and not by the constructor. TimeZoneSettingsProvider just
		/// returns it.
		/// </summary>
		[InjectableField]
		readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;

		public event Action SettingsChanged;

		public bool IsPtzEnabled
		{
			get { return this.NotifyPropertyGet(() => IsPtzEnabled); }
			set
			{
				this.NotifyPropertySet(() => IsPtzEnabled, value);
				UpdatePtzSettingsValidator();
			}
		}

		public ICommand EditToursCommand
		{
			get { return NotifyPropertyGet(() => EditToursCommand); }
			private set { NotifyPropertySet(() => EditToursCommand, value); }
		}

		public BasicCameraSettingsVm BasicCameraSettingsVm
		{
			get { return this.NotifyPropertyGet(() => this.BasicCameraSettingsVm); }
			private set { this.NotifyPropertySet(() => this.BasicCameraSettingsVm, value); }
		}

		public bool? IsPtzActive
		{
			get { return this.NotifyPropertyGet(() => IsPtzActive); }
			set
			{
				this.NotifyPropertySet(() => IsPtzActive, value);
				// The value is written through to the shared settings object before
				// SettingsChanged fires, so listeners already read the new value.
				CameraFeaturesSettings.IsPtzActive = value;
				if (SettingsChanged != null)
				{
					SettingsChanged();
				}

				UpdatePtzSettingsValidator();
			}
		}

		public ValidationResult PtzValidationResult
		{
			get { return NotifyPropertyGet(() => PtzValidationResult); }
			private set { NotifyPropertySet(() => PtzValidationResult, value); }
		}

		public ICameraFeaturesSettings CameraFeaturesSettings { get; }
		public IFrameDecodingService FrameDecodingService { get; }

		public ITimeZoneSettingsProvider TimeZoneSettingsProvider
		{
			get { return _timeZoneSettingsProvider; }
		}

		private readonly IWindowPresenter _windowPresenter;
		private readonly ApplyingChannelsCountValidator _ptzValidator;

		public PtzSettingsVm(
			IDeviceInfoProvider deviceInfoProvider,
			ICameraFeaturesSettings cameraFeaturesSettings,
			IFrameDecodingService frameDecodingService,
			BasicCameraSettingsVm basicCameraSettingsVm,
			IWindowPresenter windowPresenter)
		{
			_windowPresenter = windowPresenter;
			CameraFeaturesSettings = cameraFeaturesSettings;
			FrameDecodingService = frameDecodingService;
			BasicCameraSettingsVm = basicCameraSettingsVm;

			// With an empty device type id the constructor stops here. The validator and
			// EditToursCommand stay null, and both PTZ flags keep their defaults.
			if (basicCameraSettingsVm.DevTypeId == Guid.Empty)
				return;
			
			// The validator must exist and be subscribed before IsPtzEnabled and IsPtzActive are
			// assigned below, because both setters call UpdatePtzSettingsValidator, which uses it.
			_ptzValidator = new ApplyingChannelsCountValidator();
			_ptzValidator.ValidationStatusChanged += PtzValidatorOnValidationStatusChanged;
			
			IsPtzEnabled = deviceInfoProvider.PtzIsSupported(basicCameraSettingsVm.DevTypeId);
			// For a single camera whose type lacks PTZ, a stored true is forced to false. Group
			// settings keep their stored value.
			if (!IsPtzEnabled && !BasicCameraSettingsVm.IsGroupSettings)
			{
				CameraFeaturesSettings.IsPtzActive = false;
			}

			// Assigning through the setter also raises SettingsChanged and runs validation with
			// the initial value.
			IsPtzActive = CameraFeaturesSettings.IsPtzActive;

			EditToursCommand = new RelayCommand(EditTours);
		}

		private void EditTours(object o)
		{
			// The tour editor works on the same CameraFeaturesSettings object through the
			// provider. This method does not use the OK/Cancel result.
			var provider = new PtzToursProvider(CameraFeaturesSettings);
			var toursVm = new PtzToursControlVm(provider);
			var options = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel);

			_windowPresenter.ShowOkCancel(toursVm, options);
		}

		private void UpdatePtzSettingsValidator()
		{
			// Fresh validator inputs are built on each call from the current IsPtzActive and
			// BasicCameraSettingsVm.
			var ptzIsActiveValidator = new PtzIsActiveMultiChannelValidator(CameraFeaturesSettings);
			var enablerSettings = new EnabledFeatureSettings(IsPtzActive, BasicCameraSettingsVm, ptzIsActiveValidator);
			_ptzValidator.UpdateValidationObject(enablerSettings);
		}

		private void PtzValidatorOnValidationStatusChanged(ValidationResult validationResult)
		{
			PtzValidationResult = validationResult;
		}
	}
}
