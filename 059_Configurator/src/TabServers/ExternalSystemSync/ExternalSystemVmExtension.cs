/*
 * Converts external-system sync settings between their UI form and their stored or wire form. It
 * turns a period given in minutes, hours or days into milliseconds, and back into the largest unit
 * that divides it evenly. It maps the module enum to lowercase names and back, builds the server
 * REST API base URL and Basic-auth HttpClients, and produces default settings. It has no state
 * beyond constants, so its methods can be called in any order.
 */
using Gardalor;
using Gardalor.Network;
using Gardalor.ClientServer;
using ExternalSystemDataSync.Settings;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Configurator.TabServers.ExternalSystemSync
{
    internal class ExternalSystemVmExtension
    {
        /// <summary>
        /// Used as HttpClient.Timeout, so a request that runs past one second is cancelled.
        /// </summary>
        private const int ServerNetworkTimeout = 1000; // milliseconds

        /// <summary>
        /// These strings are both what GetModuleNameString returns and the only inputs
        /// GetModuleName accepts, so editing one changes both directions.
        /// </summary>
        private const string ModuleItemLight = "light";
        private const string ModuleItemComplete = "complete";
        private const string ModuleItemBasic = "basic";

        /// <summary>
        /// The index is cast straight to SyncTimeMeasure and must equal Minute, Hour or Day, or it
        /// throws. For example, 2 with Hour gives 7,200,000 ms. The product is a uint, so periods
        /// beyond uint.MaxValue ms (about 49.7 days, e.g. 50 days) cannot be represented.
        /// </summary>
        public uint GetSyncPeriod(uint syncPeriod, int selectedTimeMeasureIndex)
        {
            uint syncPeriodMs;
            switch ((SyncTimeMeasure)selectedTimeMeasureIndex)
            {
                case SyncTimeMeasure.Minute:
                    syncPeriodMs = syncPeriod * 60000u;
                    break;
                case SyncTimeMeasure.Hour:
                    syncPeriodMs = syncPeriod * 3600000u;
                    break;
                case SyncTimeMeasure.Day:
                    syncPeriodMs = syncPeriod * 86400000u;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return syncPeriodMs;
        }

        public string GetModuleNameString(ModuleName moduleSettingsModuleName, List<string> availableModules)
        {
            string resultModuleNameString;
            switch (moduleSettingsModuleName)
            {
                case ModuleName.Basic:
                    resultModuleNameString = ModuleItemBasic;
                    break;
                case ModuleName.Light:
                    resultModuleNameString = ModuleItemLight;
                    break;
                case ModuleName.Complete:
                    resultModuleNameString = ModuleItemComplete;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Received value: {moduleSettingsModuleName}");
            }

            // List<string>.Contains compares ordinally and case-sensitively. A module missing from
            // availableModules gives an empty string rather than an exception, so callers must
            // treat empty as unavailable.
            if (!availableModules.Contains(resultModuleNameString))
            {
                return string.Empty;
            }
            return resultModuleNameString;
        }

        public HttpClient CreateHttpClient(string restApiLogin, string restApiPassword)
        {
            // Only the password is hashed, and the login goes into the header as given.
            var restApiPasswordHash = MD5Helper.MD5Hash(restApiPassword);
            return CreateHttpClientInternal(restApiLogin, restApiPasswordHash);
        }

        public HttpClient CreateHttpClient(AuthInfo authInfo)
        {
            // AuthInfo.Password goes into the header unchanged, skipping the MD5Helper step of the
            // other overload.
            return CreateHttpClientInternal(authInfo.UserName, authInfo.Password);
        }

        public string GetServerRestApiUrl(ServerCredentials serverCredentials)
        {
            var serverProtocol = serverCredentials.NetworkProtocol == NetworkProtocol.UseSecureConnection ? "https" : "http";
            var serverIp = serverCredentials.Host;
            var serverPort = serverCredentials.Port;
            return $"{serverProtocol}://{serverIp}:{serverPort}/api";
        }

        public List<SynchronizationSettings> GetDefaultSettings()
        {
            // Guid.NewGuid runs on every call, so repeated calls yield different ids. 3600000u is
            // a one-hour sync period.
            var defaultSynchronizationSettings = new SynchronizationSettings(Guid.NewGuid(), false, 50, 3600000u,
                ModuleSettings.DefaultSettings, FileSystemFaceSyncSettings.DefaultSettings, ReferencedFilesSettings.Format.Mjpeg, null);
            return new List<SynchronizationSettings> { defaultSynchronizationSettings };
        }

        public ModuleName GetModuleName(string selectedModuleItem)
        {
            // A switch on a null string falls to default, so null throws like any unknown name.
            switch (selectedModuleItem)
            {
                case ModuleItemLight:
                    return ModuleName.Light;
                case ModuleItemComplete:
                    return ModuleName.Complete;
                case ModuleItemBasic:
                    return ModuleName.Basic;
                default:
                    throw new ArgumentOutOfRangeException("Received module name: " + selectedModuleItem);
            }
        }

        /// <summary>
        /// Picks the coarsest unit that represents the value, with truncation where needed. For
        /// example, 90,000 ms becomes 1 minute and 90,000,000 ms becomes 25 hours. 86,400,000 ms
        /// falls in the middle branch and shows as 24 hours, not 1 day. 0 shows as 0 minutes.
        /// </summary>
        public void SetSyncPeriod(uint syncPeriodMs, ExternalSystemSyncSettingsVm externalSystemSyncSettingsVm)
        {
            if (syncPeriodMs < 3600000u)
            {
                externalSystemSyncSettingsVm.SyncPeriod = syncPeriodMs / 60000u;
                externalSystemSyncSettingsVm.SelectedTimeMeasureIndex = (int)SyncTimeMeasure.Minute;
            }
            else if (syncPeriodMs <= 86400000u)
            {
                // Periods under a day that are not whole hours drop to minutes, and leftover
                // seconds are truncated.
                if (syncPeriodMs % 3600000u == 0)
                {
                    externalSystemSyncSettingsVm.SyncPeriod = syncPeriodMs / 3600000u;
                    externalSystemSyncSettingsVm.SelectedTimeMeasureIndex = (int)SyncTimeMeasure.Hour;
                }
                else
                {
                    externalSystemSyncSettingsVm.SyncPeriod = syncPeriodMs / 60000u;
                    externalSystemSyncSettingsVm.SelectedTimeMeasureIndex = (int)SyncTimeMeasure.Minute;
                }
            }
            else
            {
                // Periods over a day that are not whole days show in hours, and leftover minutes
                // are truncated.
                if (syncPeriodMs % 86400000u == 0)
                {
                    externalSystemSyncSettingsVm.SyncPeriod = syncPeriodMs / 86400000u;
                    externalSystemSyncSettingsVm.SelectedTimeMeasureIndex = (int)SyncTimeMeasure.Day;
                }
                else
                {
                    externalSystemSyncSettingsVm.SyncPeriod = syncPeriodMs / 3600000u;
                    externalSystemSyncSettingsVm.SelectedTimeMeasureIndex = (int)SyncTimeMeasure.Hour;
                }
            }
        }

        private HttpClient CreateHttpClientInternal(string restApiLogin, string restApiPasswordHash)
        {
            // The credential is "login:secret" encoded as UTF-8, then Base64, as Basic
            // authentication requires.
            var base64RestApiLoginAndPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(restApiLogin + ":" + restApiPasswordHash));
            // Each call returns a new HttpClient that the caller owns.
            var httpClient = new HttpClient
            {
                Timeout = TimeSpan.FromMilliseconds(ServerNetworkTimeout),
                DefaultRequestHeaders =
                {
                    Authorization = new AuthenticationHeaderValue("Basic", base64RestApiLoginAndPassword)
                }
            };
            return httpClient;
        }
    }
}
