/*
 * Edits a camera channel's main connection settings (address, IP version, login, password and
 * secure connection), writing each change straight into the shared IChannelConnectionSettings and
 * notifying listeners. The constructor builds child view models for validation, server binding,
 * brand/model selection and time zone. It subscribes to their events and re-raises them as its own
 * ValidationResultChanged, TestableSettingsChanged and GeneralServerChanged. When
 * BasicCameraSettingsVm reports a change, the fields are reloaded from the settings object. With
 * group settings no brand/model selector is created, so BrandAndModelSelectorVm can be null and
 * every use of it must check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.NetworkPortsSetup;
using Configurator.TabCameras.NetworkPortsSetup.Model;
using Configurator.TabCameras.NetworkPortsSetup.ViewModel;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using GUISDK.Validators;

namespace Configurator.TabCameras.TabConnection
{
	internal class MainChannelSettingsVm : BaseViewModel, IDisposable, IValidationResultProvider
	{
		private readonly IDeviceInfoProvider _deviceInfoProvider;
		private readonly IWindowPresenter _windowPresenter;
		private readonly IUserInteractiveService _userInteractiveService;
		private readonly IAccessRightProvider _accessRightProvider;
		private readonly INetworkPortAvailabilityCheckerFactory _networkPortAvailabilityCheckerFactory;
		private readonly INetworkPortsDescriptionsProvider _networkPortsDescriptionsProvider;

		public event Action ValidationResultChanged;
		public event EventHandler PortsDescriptionsChanged;
		public event Action TreeSettingsChanged;
		public event Action TestableSettingsChanged;
		public event Action GeneralServerChanged;
		public event Action SecureConncetionStatusChanged;

		/// <summary>
		/// Positions in IpTypesList, which must keep the order "IPv4", "IPv6" filled in the
		/// constructor.
		/// </summary>
		private const int Ipv4Index = 0;
		private const int Ipv6Index = 1;

		public string Login
		{
			get { return NotifyPropertyGet(() => Login); }
			set
			{
				// Each editable property stores its value, copies it into
				// ChannelConnectionSettings and refreshes its own validation, so listeners that
				// read the settings object see the new value.
				NotifyPropertySet(() => Login, value);
				ChannelConnectionSettings.Login = value;
				RaiseTestableSettingsChanged();
				MainChannelSettingsValidationVm.UpdateLoginValidation();
			}
		}

		public string Ip
		{
			get { return NotifyPropertyGet(() => Ip); }
			set
			{
				NotifyPropertySet(() => Ip, value);
				// OnIpChanged may also assign SelectedIpTypeIndex, so one Ip change can raise
				// TestableSettingsChanged twice.
				OnIpChanged(value);
				MainChannelSettingsValidationVm.UpdateIpValidation();
			}
		}

		public string Password
		{
			get { return NotifyPropertyGet(() => Password); }
			set
			{
				NotifyPropertySet(() => Password, value);
				ChannelConnectionSettings.Password = value;
				MainChannelSettingsValidationVm.UpdatePasswordValidation();
				RaiseTestableSettingsChanged();
			}
		}

		public ObservableCollection<string> IpTypesList
		{
			get { return NotifyPropertyGet(() => IpTypesList); }
			set { NotifyPropertySet(() => IpTypesList, value); }
		}

		public bool SetupNetworkPortsIsEnabled
		{
			get { return NotifyPropertyGet(() => SetupNetworkPortsIsEnabled); }
			set { NotifyPropertySet(() => SetupNetworkPortsIsEnabled, value); }
		}

		public int SelectedIpTypeIndex
		{
			get { return NotifyPropertyGet(() => SelectedIpTypeIndex); }
			set
			{
				NotifyPropertySet(() => SelectedIpTypeIndex, value);
				// Any index other than Ipv6Index counts as IPv4.
				ChannelConnectionSettings.IsIpv6Active = value == Ipv6Index;
				RaiseTestableSettingsChanged();
			}
		}

		public MainChannelSettingsValidationVm MainChannelSettingsValidationVm { get; }
		public BrandAndModelSelectorVm BrandAndModelSelectorVm { get; }
		public ServersBindingSelectorVm ServersBindingSelectorVm { get; }
		public TimeZoneSettingsVm TimeZoneSettingsVm { get; }
		public Guid DevTypeId => BrandAndModelSelectorVm.DevTypeId;
		public IChannelConnectionSettings ChannelConnectionSettings { get; }
		public BasicCameraSettingsVm BasicCameraSettingsVm { get; set; }
		public ICommand OpenExternalPortSettingsCommand { get; }

		public bool IsSecureConnectionSupported
		{
			get { return NotifyPropertyGet(() => IsSecureConnectionSupported); }
			private set { NotifyPropertySet(() => IsSecureConnectionSupported, value); }
		}

		public bool CanEditCameraSettings
		{
			get { return NotifyPropertyGet(() => CanEditCameraSettings); }
			private set { NotifyPropertySet(() => CanEditCameraSettings, value); }
		}

		public bool? IsSecureConnectionEnabled
		{
			get { return NotifyPropertyGet(() => IsSecureConnectionEnabled); }
			set
			{
				var oldValue = IsSecureConnectionEnabled;
				var newValue = value;
				// NotifyBasicCameraSettingsChanged reassigns this property on every reload, so
				// without this check each reload would raise SecureConncetionStatusChanged and
				// TestableSettingsChanged even when the value is the same; null is a distinct
				// third state.
				if (oldValue == newValue)
				{
					return;
				}
				NotifyPropertySet(() => IsSecureConnectionEnabled, value);
				ChannelConnectionSettings.IsSecureConnectionEnabled = value;
				// The flag is written to both the connection settings and the camera feature
				// settings so the two stay equal.
				ChannelConnectionSettings.CameraFeaturesSettings.IsSecureConnectionEnabled = value;
				SecureConncetionStatusChanged?.Invoke();
				MainChannelSettingsValidationVm.UpdateSecureConnectionSettingValidation();
				RaiseTestableSettingsChanged();
			}
		}

		public MainChannelSettingsVm(IDeviceInfoProvider deviceInfoProvider, IChannelConnectionSettings channelConnectionSettings,
			IChannelTimeZoneSettings channelTimeZoneSettings,
			ICameraStreamsSettingsEditor cameraStreamsSettingsEditor,
			INetworkPortAvailabilityCheckerFactory networkPortAvailabilityCheckerFactory,
			INetworkPortsDescriptionsProvider networkPortsDescriptionsProvider,
			IChannelToServersBinding channelToServersBinding, IAllDevicesInfo allDevicesInfo, IChannelServerProvider channelServerProvider,
			IWindowPresenter windowPresenter,
			BasicCameraSettingsVm basicCameraSettingsVm,
			IUserInteractiveService userInteractiveService,
			IPlatformDisabledFeaturesDialogPresenter disabledFeaturesDialogPresenter,
			IAccessRightProvider accessRightProvider)
		{
			_deviceInfoProvider = deviceInfoProvider;
			_windowPresenter = windowPresenter;
			_userInteractiveService = userInteractiveService;
			_accessRightProvider = accessRightProvider;
			ChannelConnectionSettings = channelConnectionSettings;

			BasicCameraSettingsVm = basicCameraSettingsVm;
			BasicCameraSettingsVm.BasicCameraSettingsChanged += NotifyBasicCameraSettingsChanged;
			// Must be created before any property is assigned below, because every setter calls
			// into this validation object and would throw on null.
			MainChannelSettingsValidationVm = new MainChannelSettingsValidationVm(channelConnectionSettings, BasicCameraSettingsVm);
			MainChannelSettingsValidationVm.ValidationResultChanged += RaiseValidationResultChanged;

			_networkPortAvailabilityCheckerFactory = networkPortAvailabilityCheckerFactory;
			_networkPortsDescriptionsProvider = networkPortsDescriptionsProvider;

			var devTypeId = ChannelConnectionSettings.ChannelGeneralSettings.DevTypeId;
			var channelId = channelConnectionSettings.ChannelGeneralSettings.Id;
			ServersBindingSelectorVm =
				new ServersBindingSelectorVm(
					channelId, channelToServersBinding, channelServerProvider, BasicCameraSettingsVm,
					disabledFeaturesDialogPresenter,
					_accessRightProvider);
			ServersBindingSelectorVm.ValidationResultChanged += RaiseValidationResultChanged;
			ServersBindingSelectorVm.GeneralServerChanged += RaiseGeneralServerChanged;

			// Group settings get no brand/model selector, no port setup and no Ip load.
			if (!BasicCameraSettingsVm.IsGroupSettings)
			{
				BrandAndModelSelectorVm =
					new BrandAndModelSelectorVm(
						deviceInfoProvider, channelConnectionSettings, cameraStreamsSettingsEditor
						, allDevicesInfo,
						windowPresenter,
						BasicCameraSettingsVm);
				BrandAndModelSelectorVm.TestableSettingsChanged += RaiseTestableSettingsChanged;
				BrandAndModelSelectorVm.ValidationResultChanged += RaiseValidationResultChanged;

				if (BasicCameraSettingsVm.ModelNotSelected)
				{
					SetupNetworkPortsIsEnabled = false;
				}
				else
				{
					FillExternalNetworkPorts(devTypeId);
				}

				// This assignment runs OnIpChanged, which may pick an IP type index; the
				// assignment of SelectedIpTypeIndex further down then overrides it with the stored
				// IsIpv6Active flag.
				Ip = ChannelConnectionSettings.Ip;
			}

			// IsSecureConnectionEnabled is loaded only when the device type supports it; otherwise
			// it is left unset here.
			IsSecureConnectionSupported = _deviceInfoProvider.IsSecureConnectionSupported(devTypeId);
			if (IsSecureConnectionSupported)
			{
				IsSecureConnectionEnabled = ChannelConnectionSettings.CameraFeaturesSettings.IsSecureConnectionEnabled;
			}
			Login = ChannelConnectionSettings.Login;
			Password = ChannelConnectionSettings.Password;
			IpTypesList = new ObservableCollection<string> {"IPv4", "IPv6"};
			SelectedIpTypeIndex = ChannelConnectionSettings.IsIpv6Active ? Ipv6Index : Ipv4Index;
			PortsDescriptionsChanged?.Invoke(this, EventArgs.Empty);
			OpenExternalPortSettingsCommand = new RelayCommand(OpenExternalPortSettings);
			// Edit rights are checked once, at construction, for this channel id.
			CanEditCameraSettings = accessRightProvider.CanCurrentUserModifyChannelSettings(channelId);
			TimeZoneSettingsVm = new TimeZoneSettingsVm(channelTimeZoneSettings, basicCameraSettingsVm);
			TimeZoneSettingsVm.ValidationResultChanged += RaiseValidationResultChanged;
			// Sets the initial server time zone only if a general server is already chosen; later
			// choices go through RaiseGeneralServerChanged.
			if (ServersBindingSelectorVm.SelectedGeneralServer != null)
			{
				var serverId = ServersBindingSelectorVm.SelectedGeneralServer.ServerId;
				TimeZoneSettingsVm.UpdateServerTimeZone(serverId);
			}
		}

		public void Dispose()
		{
			if (BrandAndModelSelectorVm != null)
			{
				BrandAndModelSelectorVm.TestableSettingsChanged -= RaiseTestableSettingsChanged;
				BrandAndModelSelectorVm.Validator.ValidationResultChanged -= RaiseValidationResultChanged;
			}
			MainChannelSettingsValidationVm.ValidationResultChanged -= RaiseValidationResultChanged;
			MainChannelSettingsValidationVm.Dispose();
		}

		public void ValidateCurrentServerState()
		{
			ServersBindingSelectorVm.ValidateCurrentServerState();
		}

		/// <summary>
		/// Builds a fresh list holding the non-null IP and general server results plus all results
		/// of the brand/model validator when present; an empty list means nothing to report.
		/// </summary>
		public List<ValidationResult> GetValidationResults()
		{
			var validationResults = new List<ValidationResult>();
			if (MainChannelSettingsValidationVm.IpValidationResult != null)
			{
				validationResults.Add(MainChannelSettingsValidationVm.IpValidationResult);
			}
			if (ServersBindingSelectorVm.GeneralServerValidationResult != null)
			{
				validationResults.Add(ServersBindingSelectorVm.GeneralServerValidationResult);
			}
			if (BrandAndModelSelectorVm != null)
			{
				var additionalValidationResults = BrandAndModelSelectorVm.Validator.GetValidationResults();
				validationResults.AddRange(additionalValidationResults);
			}
			return validationResults;
		}

		/// <summary>
		/// Reload order matters: Login and the secure flag are always refreshed. With no model
		/// selected, port setup is disabled and nothing else is touched. Group settings stop before
		/// Ip. Otherwise Ip is reassigned (rerunning OnIpChanged), the external ports are refilled,
		/// and secure support is recomputed for the current device type.
		/// </summary>
		private void NotifyBasicCameraSettingsChanged()
		{
			Login = ChannelConnectionSettings.Login;
			IsSecureConnectionEnabled = ChannelConnectionSettings.IsSecureConnectionEnabled;
			if (BasicCameraSettingsVm.ModelNotSelected)
			{
				SetupNetworkPortsIsEnabled = false;
				return;
			}
			if (BasicCameraSettingsVm.IsGroupSettings)
			{
				return;
			}
			Ip = ChannelConnectionSettings.Ip;
			FillExternalNetworkPorts(ChannelConnectionSettings.ChannelGeneralSettings.DevTypeId);
			IsSecureConnectionSupported =
				_deviceInfoProvider.IsSecureConnectionSupported(ChannelConnectionSettings.ChannelGeneralSettings.DevTypeId);
		}

		private void RaiseValidationResultChanged()
		{
			ValidationResultChanged?.Invoke();
		}

		private void RaiseGeneralServerChanged()
		{
			// Assumes a general server is selected whenever this event fires; a null selection
			// would throw here.
			Guid serverId = ServersBindingSelectorVm.SelectedGeneralServer.ServerId;
			TimeZoneSettingsVm.UpdateServerTimeZone(serverId);
			GeneralServerChanged?.Invoke();
		}

		private void RaiseTestableSettingsChanged()
		{
			TestableSettingsChanged?.Invoke();
		}

		private void OnIpChanged(string value)
		{
			try
			{
				var ipOrHostString = Regex.Replace(value.Trim(), @"^(\w+://)", string.Empty); // Удаляем http:// или https://
				var hostValidationResult = Uri.CheckHostName(ipOrHostString);
				if (hostValidationResult != UriHostNameType.Dns)
				{
					var isIpv6Address = IPAddressHelper.IsIpv6Address(ipOrHostString);
					SelectedIpTypeIndex = isIpv6Address ? Ipv6Index : Ipv4Index;
				}
				// The untrimmed original text is saved, not the stripped host.
				ChannelConnectionSettings.Ip = value;
				RaiseTestableSettingsChanged();
				TreeSettingsChanged?.Invoke();
			}
			catch (Exception e)
			{
				Log.Error(e, "Error occured while parsing ip");
			}
		}

		/// <summary>
		/// Stores the device type's external ports in the settings and decides whether port setup
		/// can be opened. It stays disabled when IsPersee is set, for group settings or when the
		/// device has zero ports, and is enabled otherwise.
		/// </summary>
		private void FillExternalNetworkPorts(Guid devTypeId)
		{
			var externalNetworkPorts = _deviceInfoProvider.GetExternalNetworkPorts(devTypeId, ChannelConnectionSettings);
			ChannelConnectionSettings.ExternalNetworkPorts = _deviceInfoProvider.GetExternalNetworkPorts(devTypeId, ChannelConnectionSettings);
			if (!BasicCameraSettingsVm.IsPersee)
			{
				SetupNetworkPortsIsEnabled = !BasicCameraSettingsVm.IsGroupSettings;

				if (BasicCameraSettingsVm.IsGroupSettings)
				{
					return;
				}
				if (externalNetworkPorts.Count == 0)
				{
					SetupNetworkPortsIsEnabled =  false;
					return;
				}
			}
			else
			{
				SetupNetworkPortsIsEnabled =  false;
			}
		}

		private void OpenExternalPortSettings(object obj)
		{
			// Port setup needs the SecChannel from ChannelSettingsBase, so any other settings
			// implementation makes the command throw.
			var secChannelConnectionSettings = ChannelConnectionSettings as ChannelSettingsBase;
			if (secChannelConnectionSettings == null)
			{
				throw new GardalorException("expected ChannelConnectionSettings");
			}

			var secChannel = secChannelConnectionSettings.SecChannel;
			// A new availability checker is built for the channel each time the dialog opens.
			var checker = _networkPortAvailabilityCheckerFactory.Create(secChannel);
			IEnumerable<NetworkPortDescription> descriptions = _networkPortsDescriptionsProvider.GetPortsDescriptions(secChannel, false);

			// The dialog view model receives the same ChannelConnectionSettings instance this view
			// model edits.
			var vm = new NetworkPortsSetupViewModel(ChannelConnectionSettings, checker, descriptions, _userInteractiveService);
			var options = new WindowPresenterOptions(false, default(WindowBottomButtons), default(WindowPresenterColorScheme), true);
			_windowPresenter.ShowOkCancel(vm, options);
		}
	}
}
