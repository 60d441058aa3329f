/*
 * Picks the help text that tells the user the next step of the update.
 */
using System.Linq;
using Gardalor.ServerUpdate;
using GUISDK;
using Localization.Strings;

namespace Configurator.ServerUpdate
{
    internal class UpdateStatusToHelpTextConverter : ValueConverter<OverallUpdateStatus, string>
    {
        protected override string Convert(OverallUpdateStatus value)
        {
            // With no packet uploaded, the load-packet help is shown whatever the server states
            // are.
            if (string.IsNullOrWhiteSpace(value.UploadedUpdateVersion))
                return Localization.Strings.Configurator.ServerUpdate.LoadPacketHelp;

            // If every server is WaitReboot or NotDownloaded, or the list is empty, the packet has
            // not reached any server yet.
            if (value.ServersUpdateInfo.All(info => info.ServerUpdateState == ServerUpdateStates.WaitReboot || info.ServerUpdateState == ServerUpdateStates.NotDownloaded))
                return Localization.Strings.Configurator.ServerUpdate.DontDownloadPacketToServersHelp;
            // If at least one server is ReadyToInstall, the install help is shown; otherwise the
            // user is told to wait.
            if (value.ServersUpdateInfo.All(info => info.ServerUpdateState != ServerUpdateStates.ReadyToInstall))
                return Localization.Strings.Configurator.ServerUpdate.WaitHelp;
            return Localization.Strings.Configurator.ServerUpdate.InstallHelp;
        }
    }
}
