/*
 * Holds one channel's filter settings as three child view models for message types, employees and
 * drivers, and turns them back into a RusGuardChannelSettings. Create builds it from saved
 * settings. LoadChannelSettingsAsync then keeps the client and fills each child from the server in
 * turn. GetChannelSettings reads the children only after that load has completed. Until then
 * IsConnected stays false and the saved settings are returned unchanged. Changes are reported
 * through INotifyPropertyChanged so bound views refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading.Tasks;

namespace MiteNo
{
	internal class ChannelSettingsViewModel : IDisposable, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		private RusGuardChannelSettings _currentSettings;
		private RusGuardClient _service;

		public bool IsConnected
		{
			get { return _isConnected; }
			set
			{
				// Equal values return early, so PropertyChanged fires only on a real change;
				// setting true twice raises one event.
				if (value == _isConnected)
					return;

				_isConnected = value;
				OnPropertyChanged();
			}
		}

		private bool _isConnected;

		public MessageTypeFilterViewModel MessageTypeFilterViewModel
		{
			get { return _messageTypeFilterViewModel; }
			private set
			{
				if (Equals(value, _messageTypeFilterViewModel))
					return;

				_messageTypeFilterViewModel = value;
				OnPropertyChanged();
			}
		}

		public EmployeeFilterViewModel EmployeeFilterViewModel
		{
			get { return _employeeFilterViewModel; }
			private set
			{
				if (Equals(value, _employeeFilterViewModel))
				{
					return;
				}

				_employeeFilterViewModel = value;
				OnPropertyChanged();
			}
		}

		private MessageTypeFilterViewModel _messageTypeFilterViewModel;
		private EmployeeFilterViewModel _employeeFilterViewModel;

		private DriverFilterViewModel _driverFilterViewModel;

		public DriverFilterViewModel DriverFilterViewModel
		{
			get { return _driverFilterViewModel; }
			set
			{
				if (Equals(value, _driverFilterViewModel))
				{
					return;
				}

				_driverFilterViewModel = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Private, so instances come only from Create; the children start empty and are filled by
		/// LoadChannelSettingsAsync.
		/// </summary>
		private ChannelSettingsViewModel(RusGuardChannelSettings initialSettings)
		{
			IsConnected = false;
			_currentSettings = initialSettings;
			MessageTypeFilterViewModel = new MessageTypeFilterViewModel();
			EmployeeFilterViewModel    = new EmployeeFilterViewModel();
			DriverFilterViewModel      = new DriverFilterViewModel();
		}

		/// <summary>
		/// IsConnected is set only after all three loaders have run, so if one of them throws,
		/// GetChannelSettings hands back the initial settings rather than the partly loaded view models.
		/// </summary>
		public async Task LoadChannelSettingsAsync(RusGuardChannelSettings initialSettings, RusGuardClient authorizedClient)
		{
			IsConnected      = false;
			_currentSettings = initialSettings;
			_service         = authorizedClient;

			// Each loader runs on the thread pool and is awaited before the next one starts, so
			// the three server loads happen one after another, not in parallel.
			await Task.Run(() => MessageTypeFilterViewModel.LoadMessageTypesAsync(initialSettings.MsgTypeFilterSettings, authorizedClient));
			await Task.Run(() => EmployeeFilterViewModel.LoadEmployeeFilterViewModelAsync(initialSettings.EmployeeFilterSettings, authorizedClient));
			await Task.Run(() => DriverFilterViewModel.LoadDriverFilterViewModelAsync(initialSettings.DriverFilterSettings, authorizedClient));

			IsConnected = true;
		}

		public static ChannelSettingsViewModel Create(RusGuardChannelSettings d)
		{
			return new ChannelSettingsViewModel(d);
		}

		public RusGuardChannelSettings GetChannelSettings()
		{
			// Before a completed load the children hold nothing from the server, so the stored
			// settings object itself is handed back.
			if (!IsConnected)
			{
				return _currentSettings;
			}

			var msgTypeFilterSettings = MessageTypeFilterViewModel.GetSettings();
			var employeeFilterSettings = EmployeeFilterViewModel.GetSettings();
			var driverFilterSettings = DriverFilterViewModel.GetEmployeeSettings();

			return new RusGuardChannelSettings
			{
				MsgTypeFilterSettings      = msgTypeFilterSettings,
				EmployeeFilterSettings     = employeeFilterSettings,
				DriverFilterSettings = driverFilterSettings
			};
		}

		/// <summary>
		/// The view model owns the client passed to LoadChannelSettingsAsync and disposes it here;
		/// before any load _service is null and nothing is disposed.
		/// </summary>
		public void Dispose()
		{
			if (_service != null)
			{
				_service.Dispose();
			}
		}

		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
