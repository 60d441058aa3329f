/*
 * Turns a server's update error into a localized message for display, looking the server up by ID
 * in the overall update status; a missing status or a missing ID yields an empty string.
 */
using Gardalor.ServerUpdate;
using GUISDK;
using Localization;
using System;
using System.Linq;

namespace Configurator.ServerUpdate
{
    internal class ServerUpdateErrorCodeToStringConverter :
        MultiValueConverter<OverallUpdateStatus, Guid?, string>
    {
        protected override string Convert(OverallUpdateStatus updateStatus, Guid? serverId)
        {
            if (updateStatus == null)
            {
                return string.Empty;
            }

            if (!serverId.HasValue)
            {
                return string.Empty;
            }

            // The server ID is matched against each entry's ServerId and the first match wins; an
            // ID absent from the status throws a ServerUpdateException rather than yielding an
            // empty string.
            var info =
                updateStatus.ServersUpdateInfo.FirstOrDefault(each => each.ServerId == serverId);

            if (info == null)
            {
                throw new Gardalor.ServerUpdate.Exceptions.ServerUpdateException("Invalid server ID.");
            }

            var errorCode = info.Error;

            // Several codes share a message: ServerWriteError and UseSvnCopyOfServerError both
            // give ErrorInUpdate, and ServerStartError and ServerUnexceptedAppExit both give
            // ErrorLaunchProgramm.
            switch (errorCode)
            {
                case ServerUpdateErrors.None:
                    return string.Empty;
                case ServerUpdateErrors.ServerWriteError:
                    return Strings.Configurator.ServerUpdate.ErrorInUpdate;
                case ServerUpdateErrors.UseSvnCopyOfServerError:
                    return Strings.Configurator.ServerUpdate.ErrorInUpdate;
                case ServerUpdateErrors.ServerStartError:
                    return Strings.Configurator.ServerUpdate.ErrorLaunchProgramm;
                case ServerUpdateErrors.ContentPackageCorruptedError:
                    return Strings.Configurator.ServerUpdate.ErrorUpdatePacketUncorrect;
                case ServerUpdateErrors.BackupError:
                    return Strings.Configurator.ServerUpdate.ErrorCreateBackup;
                case ServerUpdateErrors.ServerStopError:
                    return Strings.Configurator.ServerUpdate.ErrorStopServer;
                case ServerUpdateErrors.ServerUnexceptedAppExit:
                    return Strings.Configurator.ServerUpdate.ErrorLaunchProgramm;
                // Any code not listed above throws ArgumentOutOfRangeException carrying that code,
                // rather than showing a blank message.
                default:
                    throw new ArgumentOutOfRangeException(nameof(errorCode), errorCode, null);
            }
        }
    }
}
