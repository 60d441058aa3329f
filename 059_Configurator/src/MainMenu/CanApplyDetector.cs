/*
 * Compares the in-memory CommonConfig's RevId and TimeStamp with the storage's current config
 * info, and signals whether a mismatch came from a local edit or from elsewhere. It also reports
 * changes in whether the storage can be reached. Callers mark local edits with
 * SetConfigWasChangedLocally, replace the compared config with UpdateCommonConfig, and call
 * CheckConfigIsActual to run a check.
 */
using System;
using Gardalor.Extensions;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Configurator.Common;

namespace Configurator.MainMenu
{
    class CanApplyDetector
    {
        private readonly IAdvancedConfigProvider _configProvider;
        private bool _storageIsNotAvailable;
        private CommonConfig _currentCommonConfig;
        private bool _configWasChangedLocally;

        public event Action ConfigChangedRemotely;
        public event Action ConfigChangedLocally;
        public event Action<bool> StorageAvailabilityChanged;

        public CanApplyDetector(CommonConfig commonConfig, IAdvancedConfigProvider configProvider)
        {
            _currentCommonConfig = commonConfig;
            _configProvider = configProvider;
            _storageIsNotAvailable = false;
        }

        public void SetConfigWasChangedLocally()
        {
            _configWasChangedLocally = true;
        }

        public void UpdateCommonConfig(CommonConfig value)
        {
            _currentCommonConfig = value;
        }

        public void CheckConfigIsActual()
        {
            try
            {
                var storageConfigInfo = _configProvider.GetStorageConfigInfo();
                // Reaching this line means the storage answered, so it is marked reachable again;
                // the helper raises an event only if the state flips.
                CheckIsStorageNotAvailable(false);

                // A difference in either field counts as out of date; when both match, no event is
                // raised at all.
                if (_currentCommonConfig.RevId != storageConfigInfo.RevId || _currentCommonConfig.TimeStamp != storageConfigInfo.TimeStamp)
                {
                    if (_configWasChangedLocally)
                    {
                        ConfigChangedLocally?.Invoke();
                    }
                    else
                    {
                        ConfigChangedRemotely?.Invoke();
                    }
                }
            }
            catch (ConfigProviderServConnException)
            {
                // Only connection failures mark the storage unreachable; any other exception is
                // logged and leaves the availability state as it was.
                CheckIsStorageNotAvailable(true);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "error while get _current CommonConfig");
            }
        }

        /// <summary>
        /// The argument means "not available", so true signals loss. Two failing checks in a row
        /// raise StorageAvailabilityChanged(true) once, and the next successful check raises it
        /// with false.
        /// </summary>
        private void CheckIsStorageNotAvailable(bool value)
        {
            if (_storageIsNotAvailable != value)
            {
                _storageIsNotAvailable = value;
                StorageAvailabilityChanged?.Invoke(value);
            }
        }

    }
}
