/*
 * Lets the user pick a license key of one type from those the server reports. Run and the refresh
 * command clear the list and disable Back, then fetch keys on a long-running background task. The
 * continuation, on the caller's synchronization context, filters by KeyType, sorts, fills
 * AvailableKeys and selects the first entry. Next is enabled exactly when a key is selected, and
 * GoNext raises Success with it.
 */
namespace Configurator.LicenseInstall
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Input;

	using Gardalor.ClientServer.LicenseInstall;
	using Gardalor.GUI;

	internal class LicenseKeysAvailableSelectorVm : LicenseInstallStepVm
	{
		private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;



		public LicenseKeysAvailableSelectorVm(IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, LicenseKeyTypes keyType, bool isSwitchToKeyActivationEnabled)
		{
			if (serverLicenseKeysInfoProvider == null) throw new ArgumentNullException("serverLicenseKeysInfoProvider");
			_serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;

			KeyType = keyType;
			IsSwitchToKeyActivationEnabled = isSwitchToKeyActivationEnabled;

			AvailableKeys = new ObservableCollection<LicenseKeyInfo>();

			RefreshCommand = new RelayCommand(o => RefreshAvailableLicenseKeysAsync());
			SwitchedToKeyActivationCommand = new RelayCommand(o =>
			{
				if (SwitchedToKeyActivation != null) SwitchedToKeyActivation();
			});
		}



		public event Action<LicenseKeyInfo> Success;
		public event Action Back;

		public event Action SwitchedToKeyActivation;



		public ObservableCollection<LicenseKeyInfo> AvailableKeys
		{
			get { return NotifyPropertyGet(() => AvailableKeys); }
			private set { NotifyPropertySet(() => AvailableKeys, value); }
		}

		public bool IsSwitchToKeyActivationEnabled
		{
			get { return NotifyPropertyGet(() => IsSwitchToKeyActivationEnabled); }
			private set { NotifyPropertySet(() => IsSwitchToKeyActivationEnabled, value); }
		}

		public LicenseKeyInfo SelectedLicenseKeyInfo
		{
			get { return NotifyPropertyGet(() => SelectedLicenseKeyInfo); }
			set
			{
				NotifyPropertySet(() => SelectedLicenseKeyInfo, value);
				// Every assignment, including the null set during a refresh, updates CanNext.
				CanNext = value != null;
			}
		}

		public ICommand RefreshCommand { get; private set; }

		public ICommand SwitchedToKeyActivationCommand { get; private set; }

		public bool IsAvailableKeysReady
		{
			get { return NotifyPropertyGet(() => IsAvailableKeysReady); }
			private set { NotifyPropertySet(() => IsAvailableKeysReady, value); }
		}

		public LicenseKeyTypes KeyType
		{
			get { return NotifyPropertyGet(() => KeyType); }
			private set { NotifyPropertySet(() => KeyType, value); }
		}



		public override void Dispose()
		{
			Success = null;
			Back = null;
		}

		public override void Run()
		{
			base.Run();

			RefreshAvailableLicenseKeysAsync();
		}

		public override void GoNext()
		{
			LicenseKeyInfo selectedLicenseKeyInfo = SelectedLicenseKeyInfo;
			// With no selection GoNext does nothing rather than raise Success with null.
			if (selectedLicenseKeyInfo == null) return;
			if (Success != null) Success(selectedLicenseKeyInfo);
		}

		public override void GoBack()
		{
			if (Back != null) Back();
		}



		private void RefreshAvailableLicenseKeysAsync()
		{
			// Back stays disabled while the fetch runs, and clearing the keys and selection also
			// disables Next.
			IsAvailableKeysReady = false;
			CanBack = false;
			AvailableKeys.Clear();
			SelectedLicenseKeyInfo = null;

			// FromCurrentSynchronizationContext throws when the caller has no synchronization
			// context; with one, the continuation updates AvailableKeys on the UI thread.
			var task = new Task<List<LicenseKeyInfo>>(GetAvailableLicenseKeys, TaskCreationOptions.LongRunning);
			task.ContinueWith(UpdateAvailableLicenseKeys, TaskScheduler.FromCurrentSynchronizationContext());
			task.Start(TaskScheduler.Default);
		}

		private List<LicenseKeyInfo> GetAvailableLicenseKeys()
		{
			return _serverLicenseKeysInfoProvider.GetAvailableLicenseKeysInfo();
		}

		private void UpdateAvailableLicenseKeys(Task<List<LicenseKeyInfo>> t)
		{
			// A faulted, cancelled or null result leaves the list empty, yet Back and readiness
			// are still restored and the selection stays null.
			if (!t.IsFaulted && !t.IsCanceled && t.Result != null)
			{
				var keys = t.Result.Where(key => key.LicenseKeyType == KeyType).ToList();
				// Activated keys come first, then non-network before network within each group.
				// Example: activated network, inactive local and activated local sort to activated
				// local, activated network, inactive local. List.Sort is not stable, so equal keys
				// may not keep server order.
				keys.Sort(LicenseKeyComparison);

				foreach (LicenseKeyInfo key in keys) AvailableKeys.Add(key);
			}
			CanBack = true;
			IsAvailableKeysReady = true;
			// Preselecting the first key lets Next be pressed at once when any key matches.
			SelectedLicenseKeyInfo = AvailableKeys.FirstOrDefault();
		}

		private int LicenseKeyComparison(LicenseKeyInfo key1, LicenseKeyInfo key2)
		{
			if (key1.IsActivated && !key2.IsActivated) return -1;
			if (!key1.IsActivated && key2.IsActivated) return 1;

			if (!key1.IsNetworkKey && key2.IsNetworkKey) return -1;
			if (key1.IsNetworkKey && !key2.IsNetworkKey) return 1;

			return 0;
		}
	}
}
