/*
 * Models server updates: a common installer file is uploaded, and for each server id the update
 * can be downloaded, installed or undone. Status changes are pushed through UpdateStatusChanged
 * and can also be polled with GetUpdateStatus, and implementations are disposable.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer;

namespace Configurator.ServerUpdate
{
    internal interface IServersUpdateModel : IDisposable
    {
        event Action<OverallUpdateStatus> UpdateStatusChanged;

        OverallUpdateStatus GetUpdateStatus();
        Task UploadUpdate(string commonInstallerFilePath);
        Task CancelUpload();

        Task DownloadUpdateToServer(Guid serverId);
        /// <summary>
        /// Unlike the other operations, this cancel returns void, so callers cannot await its
        /// completion.
        /// </summary>
        void CancelDownloadToServer(Guid serverId);

        Task InstallUpdate(Guid serverId);
        Task UndoUpdate(Guid serverId);

        string GetServerIpById(Guid serverId);
        Task<ServerInfo> GetServerInfo(Guid serverId);

        bool CheckIfDowngrade(Guid serverId);
        bool IsCurrentServer(Guid serverId);
        bool IsAnyServerSupportAutoUpdate();
    }
}
