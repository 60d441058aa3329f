/*
 * Keeps the live config together with a deep copy taken when it was last set, so later edits can
 * be detected. UpdateCommonConfigAsync takes the copy at once, refreshes the copy's channel hash
 * strings on a background task and swaps in the new config. IsConfigChanged waits until that task
 * clears IsCopyMaking and then compares the live config against the copy in three ways. Dispose
 * cancels the copy task's token, which only stops a task that has not started yet.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.Util;
using Gardalor.Util.TaskUtility;

namespace Configurator.TabApplying {
    public class CommonConfigCopyHolder : IDisposable {
        private readonly CancellationTokenSource _cancTokenSource;

        public CommonConfigCopyHolder() {
            _cancTokenSource = new CancellationTokenSource();
        }

        public bool IsCopyMaking { get; private set; }

        public CommonConfig CommonConfigInitialCopy { get; private set; }

        public CommonConfig CommonConfig { get; private set; }

        public void Dispose() {
            // Cancelling before disposing lets a copy task that has not started be skipped; one
            // already running continues.
            _cancTokenSource.Cancel();
            _cancTokenSource.Dispose();
        }

        /// <summary>
        /// Rejects a second update while a copy is still being made, because two copy tasks would
        /// race on CommonConfigInitialCopy. The copy is taken at once; CommonConfig is replaced
        /// before the hash strings of the copy are refreshed.
        /// </summary>
        public void UpdateCommonConfigAsync(CommonConfig config) {
            if (IsCopyMaking) {
                ErrorHandler.HandleError("error save new common config, while last copy not maked.");
                return;
            }

            IsCopyMaking = true;
            CommonConfig copy = null;
            try {
                // If copying fails, copy stays null and the task's hash refresh throws on it, so
                // that failure is handled in the task as well.
                copy = config.GetDeepCopy();
            }
            catch (Exception exception) {
                ErrorHandler.HandleException(exception, "error while update full config copy");
            }
            Task.Run(() => {
                         try {
                             CommonConfigInitialCopy = copy;
                             CommonConfigInitialCopy.UpdateHashStringsOfAllChannels();
                         }
                         catch (Exception exception) {
                             ErrorHandler.HandleException(exception, "error while update full config copy");
                             CommonConfigInitialCopy = null;
                         }
                         finally {
                             // Cleared even on failure, otherwise IsConfigChanged would poll
                             // forever. After a failure the copy is null.
                             IsCopyMaking = false;
                         }
                     }, _cancTokenSource.Token);
            // The live config is swapped in without waiting for the task, so the two configs can
            // briefly be out of step; IsConfigChanged covers this by waiting on IsCopyMaking.
            CommonConfig = config;
        }

        public async Task<bool> IsConfigChanged() {
            // Polls every 500 ms instead of awaiting the copy task.
            while (IsCopyMaking) {
                await Task.Delay(500);
            }

            try {
                // The three checks run one after another, each on its own long-running task and
                // awaited before the next starts.
                bool arePluginSettingsChanged =
                    await TaskLauncher.RunLongRunningTaskAsync(() =>
                                                                   ArePluginSettingsModified(CommonConfig, CommonConfigInitialCopy));
                bool areChannelBindingsChanged =
                    await TaskLauncher.RunLongRunningTaskAsync(() =>
                                                                   AreChannelBindingsModified(CommonConfig, CommonConfigInitialCopy));
                // Compares the whole config with the copy through reflection.
                bool isDifferentialOn =
                       await TaskLauncher.RunLongRunningTaskAsync(() =>
                                                                      !EqualityHelper.AreObjectsEqualViaReflection(CommonConfig, CommonConfigInitialCopy));

                // Any exception makes the result true, so a failed comparison reports the config
                // as changed.
                return areChannelBindingsChanged || arePluginSettingsChanged || isDifferentialOn;
            }
            catch (Exception exception) {
                ErrorHandler.HandleException(exception, "error while determine config changed");
                return true;
            }
        }

        /// <summary>
        /// Walks only the keys of the current config, so a key present only in the initial config
        /// is not reported here. Per key: missing in initial gives true; both null, or both
        /// non-null and the same, is unchanged; any other mix, e.g. current set and initial null,
        /// gives true.
        /// </summary>
        private bool ArePluginSettingsModified(CommonConfig currentConfig, CommonConfig initialConfig) {
            foreach (var keyValuePair in currentConfig.PluginSettings) {
                var key = keyValuePair.Key;
                if (!initialConfig.PluginSettings.ContainsKey(key)) return true;

                var settingsFromInitialConfig = initialConfig.PluginSettings[key];
                if (settingsFromInitialConfig == null && keyValuePair.Value == null) continue;
                if (settingsFromInitialConfig != null && keyValuePair.Value != null &&
                    EqualityHelper.AreObjectsTheSame(keyValuePair.Value, settingsFromInitialConfig)) continue;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rules as ArePluginSettingsModified, applied to ChannelsBindings.
        /// </summary>
        private bool AreChannelBindingsModified(CommonConfig currentConfig, CommonConfig initialConfig) {
            foreach (var keyValuePair in currentConfig.ChannelsBindings) {
                var key = keyValuePair.Key;
                if (!initialConfig.ChannelsBindings.ContainsKey(key)) return true;

                var bindingsFromInitialConfig = initialConfig.ChannelsBindings[key];
                if (bindingsFromInitialConfig == null && keyValuePair.Value == null) continue;
                if (bindingsFromInitialConfig != null && keyValuePair.Value != null &&
                    EqualityHelper.AreObjectsTheSame(keyValuePair.Value, bindingsFromInitialConfig)) continue;

                return true;
            }

            return false;
        }
    }
}
