using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;
using Configurator.Common;
using Configurator.MainMenu;
using Configurator.MainMenu.SettingsChange;
using Configurator.TabCameras.TabAnalyze;

namespace Configurator.DispatchingService
{
    /// <summary>
    /// Watches the edited config while the editor is open. Every few seconds it compares the edited
    /// config with the config as received (all the change lists of MainMenu/SettingsChange) and tells
    /// which changes came and went and which stages hold changes; and it asks the config storage
    /// whether the stored config is still the one being edited (CanApplyDetector). Events are raised on
    /// the UI thread.
    /// </summary>
    internal class SettingsChangeDetectorStarter : IDisposable
    {
        private static readonly TimeSpan CheckPeriod = TimeSpan.FromSeconds(3);

        private readonly CommonConfig _editedConfig;
        private readonly CanApplyDetector _canApplyDetector;
        private readonly List<IModificationsProvider> _modificationsProviders;
        private readonly object _sync = new object();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;
        private List<ModificationInfo> _modifications = new List<ModificationInfo>();
        private CommonConfig _initialConfig;
        private bool _isCheckingForActualConfig;
        private Timer _timer;

        public SettingsChangeDetectorStarter(CommonConfig editedConfig, IAdvancedConfigProvider advancedConfigProvider, IAnalystMapProvider analystMapProvider)
        {
            _editedConfig = editedConfig;
            _canApplyDetector = new CanApplyDetector(editedConfig, advancedConfigProvider);
            _canApplyDetector.ConfigChangedRemotely += () => OnUiThread(() => ConfigChangedRemotely?.Invoke());
            _canApplyDetector.ConfigChangedLocally += () => OnUiThread(() => ConfigChangedLocally?.Invoke());
            _canApplyDetector.StorageAvailabilityChanged += value => OnUiThread(() => StorageAvailabilityChanged?.Invoke(value));
            _modificationsProviders = new List<IModificationsProvider>
            {
                new ServersModificationsProvider(),
                new UsersModificationsProvider(),
                new SecMapsModificationsProvider(),
                new SecMapsSwitchersModificationsProvider(),
                new ScheduledTasksAndEventsModificationProvider(),
                new AnalyticScheduledTasksModificationsProvider(),
                new PluginModificationsProvider(analystMapProvider),
                new CloudConnectionModificationProvider()
            };
        }

        public event Action<ConfigStages, bool> ConfigStageChanged;

        public event Action<ModificationInfo> ModificationAdded;

        public event Action<ModificationInfo> ModificationRemoved;

        public event Action ConfigChangedRemotely;

        public event Action ConfigChangedLocally;

        public event Action<bool> StorageAvailabilityChanged;

        /// <summary>Starts watching: changes are counted from this config (the one received from the storage).</summary>
        public Task StartDetectorAsync(CommonConfig initialConfig)
        {
            return Task.Run(() =>
            {
                lock (_sync)
                {
                    _initialConfig = initialConfig.GetDeepCopy();
                    _isCheckingForActualConfig = true;
                    _timer = _timer ?? new Timer(state => Check(), null, CheckPeriod, CheckPeriod);
                }
            });
        }

        /// <summary>While the config is being applied the storage changes on purpose: it isn't asked until the applied config comes back.</summary>
        public void StopCheckingForActualConfig()
        {
            lock (_sync)
            {
                _isCheckingForActualConfig = false;
            }
        }

        /// <summary>The config was applied: it becomes the one changes are counted from and the one the storage should hold.</summary>
        public Task UpdateCommonConfigAsync(CommonConfig appliedConfig)
        {
            return Task.Run(() =>
            {
                lock (_sync)
                {
                    _initialConfig = appliedConfig.GetDeepCopy();
                    _canApplyDetector.UpdateCommonConfig(appliedConfig);
                    _isCheckingForActualConfig = true;
                }
                Check();
            });
        }

        /// <summary>A licence key installed from the editor changes the stored config: that change is this configurator's own.</summary>
        public void NotifyNewLicenseKeyWasInstalled()
        {
            _canApplyDetector.SetConfigWasChangedLocally();
        }

        /// <summary>Compares the edited config with the initial one and asks the storage about its config (when it may be asked).</summary>
        public void Check()
        {
            List<ModificationInfo> added, removed, current;
            bool askStorage;
            lock (_sync)
            {
                if (_initialConfig == null)
                {
                    return;
                }
                current = _modificationsProviders.SelectMany(provider => provider.GetModifications(_editedConfig, _initialConfig)).ToList();
                added = current.Where(modification => !_modifications.Any(known => known.IsEqual(modification))).ToList();
                removed = _modifications.Where(known => !current.Any(modification => modification.IsEqual(known))).ToList();
                _modifications = _modifications.Except(removed).Concat(added).ToList();
                current = _modifications;
                askStorage = _isCheckingForActualConfig;
            }
            if (added.Count > 0 || removed.Count > 0)
            {
                OnUiThread(() =>
                {
                    removed.ForEach(modification => ModificationRemoved?.Invoke(modification));
                    added.ForEach(modification => ModificationAdded?.Invoke(modification));
                    foreach (ConfigStages stage in added.Concat(removed).Select(modification => modification.Stage).Distinct())
                    {
                        ConfigStageChanged?.Invoke(stage, current.Any(modification => modification.Stage == stage));
                    }
                });
            }
            if (askStorage)
            {
                _canApplyDetector.CheckConfigIsActual();
            }
        }

        private void OnUiThread(Action action)
        {
            if (_uiContext == null || SynchronizationContext.Current == _uiContext)
                action();
            else
                _uiContext.Send(state => action(), null);
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }
}
