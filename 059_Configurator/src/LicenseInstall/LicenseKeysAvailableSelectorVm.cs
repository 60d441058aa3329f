/*
 * Lists the license keys of one key type for the user to choose from. Run shows the list passed to
 * the constructor, and RefreshCommand reloads keys from the server provider on a background task.
 * Both paths end in UpdateAvailableLicenseKeys, which filters and sorts the keys, fills
 * AvailableKeys and selects the first entry. The selection drives CanNext, and GoNext raises
 * Success with the selected key. IsSwitchToKeyActivationEnabled is set once, from the constructor.
 */
using Gardalor;
using Gardalor.ClientServer.LicenseInstall;
using Gardalor.GUI;
using GUISDK.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Configurator.LicenseInstall
{
    internal class LicenseKeysAvailableSelectorVm : LicenseInstallStepVm
    {
        public event Action<LicenseKeyInfo> Success;

        public event Action Back;

        public event Action SwitchedToKeyActivation;

        private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

        /// <summary>
        /// The key list given at construction and shown by Run; it is filtered by KeyType only when
        /// UpdateAvailableLicenseKeys runs.
        /// </summary>
        private readonly List<LicenseKeyInfo> _licenseKeyInfos;

        public ObservableCollection<LicenseKeyInfo> AvailableKeys
        {
            get
            {
                return NotifyPropertyGet(() => AvailableKeys);
            }

            private set
            {
                NotifyPropertySet(() => AvailableKeys, value);
            }
        }

        public bool IsSwitchToKeyActivationEnabled
        {
            get
            {
                return NotifyPropertyGet(() => IsSwitchToKeyActivationEnabled);
            }

            private set
            {
                NotifyPropertySet(() => IsSwitchToKeyActivationEnabled, value);
            }
        }

        public LicenseKeyInfo SelectedLicenseKeyInfo
        {
            get
            {
                return NotifyPropertyGet(() => SelectedLicenseKeyInfo);
            }

            set
            {
                NotifyPropertySet(() => SelectedLicenseKeyInfo, value);
                // Clearing the selection, as a refresh or an empty list does, also turns Next off.
                CanNext = value != null;
            }
        }

        public ICommand RefreshCommand { get; }

        public ICommand SwitchedToKeyActivationCommand { get; }

        public bool IsAvailableKeysReady
        {
            get
            {
                return NotifyPropertyGet(() => IsAvailableKeysReady);
            }

            private set
            {
                NotifyPropertySet(() => IsAvailableKeysReady, value);
            }
        }

        public LicenseKeyTypes KeyType
        {
            get
            {
                return NotifyPropertyGet(() => KeyType);
            }

            private set
            {
                NotifyPropertySet(() => KeyType, value);
            }
        }

        public LicenseKeysAvailableSelectorVm(IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider, LicenseKeyTypes keyType, bool isSwitchToKeyActivationEnabled, List<LicenseKeyInfo> licenseKeyInfos)
        {
            if (serverLicenseKeysInfoProvider == null)
            {
                throw new ArgumentNullException("serverLicenseKeysInfoProvider");
            }

            _serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
            _licenseKeyInfos = licenseKeyInfos;
            KeyType = keyType;
            IsSwitchToKeyActivationEnabled = isSwitchToKeyActivationEnabled;
            AvailableKeys = new ObservableCollection<LicenseKeyInfo>();
            RefreshCommand = new RelayCommand(delegate(object obj)
            {
                RefreshAvailableLicenseKeysAsync();
            });
            SwitchedToKeyActivationCommand = new RelayCommand(delegate(object obj)
            {
                SwitchedToKeyActivation?.Invoke();
            });
        }

        public override void Dispose()
        {
            Success = null;
            Back = null;
        }

        public override void Run()
        {
            base.Run();
            // Wrapping the preloaded list in a completed task lets one update method serve both
            // startup and refresh, and the update runs synchronously here. A null list is handled
            // like a failed load and leaves AvailableKeys empty.
            UpdateAvailableLicenseKeys(Task.FromResult(_licenseKeyInfos));
        }

        public override void GoNext()
        {
            LicenseKeyInfo selectedLicenseKeyInfo = SelectedLicenseKeyInfo;
            if (selectedLicenseKeyInfo != null)
            {
                Success?.Invoke(selectedLicenseKeyInfo);
            }
        }

        public override void GoBack()
        {
            Back?.Invoke();
        }

        private void RefreshAvailableLicenseKeysAsync()
        {
            // During loading, Back and readiness are off and the list and selection are cleared,
            // so Next stays off until the update restores them.
            IsAvailableKeysReady = false;
            CanBack = false;
            AvailableKeys.Clear();
            SelectedLicenseKeyInfo = null;
            Task<List<LicenseKeyInfo>> task = new Task<List<LicenseKeyInfo>>(GetAvailableLicenseKeys, TaskCreationOptions.LongRunning);
            task.ContinueWith(UpdateAvailableLicenseKeys, TaskScheduler.FromCurrentSynchronizationContext());
            task.Start(TaskScheduler.Default);
        }

        private List<LicenseKeyInfo> GetAvailableLicenseKeys()
        {
            return _serverLicenseKeysInfoProvider.GetAvailableLicenseKeysInfo();
        }

        private void UpdateAvailableLicenseKeys(Task<List<LicenseKeyInfo>> t)
        {
            // Only keys of this step's KeyType are kept. The fault and cancel checks come before
            // Result, so Result is never read on a failed task.
            if (!t.IsFaulted && !t.IsCanceled && t.Result != null)
            {
                List<LicenseKeyInfo> obj = (from key in t.Result
                                            where key.LicenseKeyType == KeyType
                                            select key).ToList();
                obj.Sort(LicenseKeyComparison);
                foreach (LicenseKeyInfo item in obj)
                {
                    AvailableKeys.Add(item);
                }
            }

            // These run even when loading failed, so the step always becomes usable again; after a
            // failure the list is empty and Next is off.
            CanBack = true;
            IsAvailableKeysReady = true;
            SelectedLicenseKeyInfo = AvailableKeys.FirstOrDefault();
        }

        /// <summary>
        /// Puts activated keys before non-activated ones. Among keys with the same activation
        /// state, it puts non-network keys before network keys; any other pair compares equal, and
        /// List.Sort does not keep their order. Example: A (activated, network), B (not activated,
        /// local) and C (activated, local) sort as C, A, B.
        /// </summary>
        private int LicenseKeyComparison(LicenseKeyInfo key1, LicenseKeyInfo key2)
        {
            if (key1.IsActivated && !key2.IsActivated)
            {
                return -1;
            }

            if (!key1.IsActivated && key2.IsActivated)
            {
                return 1;
            }

            if (!key1.IsNetworkKey && key2.IsNetworkKey)
            {
                return -1;
            }

            if (key1.IsNetworkKey && !key2.IsNetworkKey)
            {
                return 1;
            }

            return 0;
        }
    }
}
