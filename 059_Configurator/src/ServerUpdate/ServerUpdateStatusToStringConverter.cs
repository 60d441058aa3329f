/*
 * Turns the overall update status and a server ID into the localized status text for that server.
 * Checks run in a fixed order and the first one that applies wins: server problems, an old server,
 * any error, a version comparison against the uploaded packet, and finally the server's update
 * state. Progress text for a downloading server is read from the overall status's progress
 * dictionary.
 */
using System;
using System.Linq;
using Gardalor.ServerUpdate;
using Gardalor.ServerUpdate.Exceptions;
using GUISDK;
using Localization.Strings;

namespace Configurator.ServerUpdate
{
    internal class ServerUpdateStatusToStringConverter : MultiValueConverter<OverallUpdateStatus, Guid?, string>
    {
        protected override string Convert(OverallUpdateStatus value1, Guid? value2)
        {
            // Null binding values give empty text, but an ID that is not in the list throws below.
            if (value1 == null)
                return string.Empty;
            if (value2 == null)
                return string.Empty;

            var overallUpdateStatus = value1;
            var serverId = value2.Value;

            var serverUpdateInfo = overallUpdateStatus.ServersUpdateInfo.FirstOrDefault(info => info.ServerId == serverId);
            if (serverUpdateInfo == null)
                throw new ServerUpdateException("Invalid server ID.");

            if (serverUpdateInfo.IsServerProblems)
                return Localization.Strings.Configurator.ServerUpdate.ServerProblems;
            if (serverUpdateInfo.IsServerOld)
                return Localization.Strings.Configurator.ServerUpdate.ServerOld;

            if (serverUpdateInfo.Error != ServerUpdateErrors.NoError)
                return Localization.Strings.Configurator.ServerUpdate.StatusError;

            // Versions are compared only when both are known; Version.Parse throws on text that is
            // not a version. Equal versions, for example 2.1.0 and 2.1.0, show the
            // already-installed text; otherwise VersionLogicHelper decides whether the update is
            // allowed.
            if (!string.IsNullOrEmpty(serverUpdateInfo.ServerVersion) && !string.IsNullOrEmpty(overallUpdateStatus.UploadedUpdateVersion))
            {
                var serverVersion = Version.Parse(serverUpdateInfo.ServerVersion);
                var packetVersion = Version.Parse(overallUpdateStatus.UploadedUpdateVersion);
                if (serverVersion == packetVersion)
                    return Localization.Strings.Configurator.ServerUpdate.UpdateAlreadyInstalled;
                if (!VersionLogicHelper.CanUpdateToVersion(serverVersion, packetVersion))
                    return Localization.Strings.Configurator.ServerUpdate.UpdateCanNotBeInstalled;
            }

            switch (serverUpdateInfo.ServerUpdateState)
            {
                // The problem, age, error and version checks above take precedence, so these texts
                // are reached only when none of them applied.
                case ServerUpdateStates.NotDownloaded:
                    return Localization.Strings.Configurator.ServerUpdate.StatusWaiting;
                case ServerUpdateStates.WaitReboot:
                    return Localization.Strings.Configurator.ServerUpdate.StatusReadyToDownload;
                case ServerUpdateStates.Downloading:
                    return GetDownloadText(value1, serverId);
                case ServerUpdateStates.ReadyToInstall:
                    return Localization.Strings.Configurator.ServerUpdate.StatusReadyToInstall;
                case ServerUpdateStates.Installing:
                    return Localization.Strings.Configurator.ServerUpdate.StatusInstalling;
                case ServerUpdateStates.Reverting:
                    return Localization.Strings.Configurator.ServerUpdate.StatusReverting;
                case ServerUpdateStates.NeedManualUpdate:
                    return Localization.Strings.Configurator.ServerUpdate.NeedManualUpdate;
                // Any state not listed above throws, so a new state value needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(serverUpdateInfo.ServerUpdateState), serverUpdateInfo.ServerUpdateState, null);
            }
        }

        /// <summary>
        /// Builds the downloading text for one server from its progress entry.
        /// </summary>
        private string GetDownloadText(OverallUpdateStatus overallUpdateStatus, Guid serverId)
        {
            // A missing key yields the default pair, so the text shows 0; an entry of 42 is
            // formatted into the localized string as 42.
            var serverDownloadProgress = overallUpdateStatus.DownloadUpdateProgress.FirstOrDefault(pair => pair.Key == serverId);
            return string.Format(Localization.Strings.Configurator.ServerUpdate.Downloading, serverDownloadProgress.Value);
        }
    }
}
