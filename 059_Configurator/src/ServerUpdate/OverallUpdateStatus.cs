/*
 * Holds the update state of all servers together and can produce the status of one server from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ServerUpdate;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Общий статус обновления
    /// </summary>
    internal class OverallUpdateStatus
    {
        public UpdateUploadStates UpdateUploadState { get; set; }
        public string UploadedUpdateVersion { get; set; }
        public IEnumerable<ServerUpdateInfo> ServersUpdateInfo { get; set; }
        /// <summary>
        /// ключ - ID сервера на который скачивают обновление
        /// значение - процент загрузки
        /// </summary>
        public Dictionary<Guid, int> DownloadUpdateProgress { get; set; }
        public int UpdateUploadProgress { get; set; }


        /// <summary>
        /// Returns null for an unknown server. ServersUpdateInfo and DownloadUpdateProgress must
        /// both be assigned before this is called, since both are read.
        /// </summary>
        public OneServerUpdateStatus GetOneServerUpdateStatus(Guid serverId)
        {
            var serverUpdateInfo = ServersUpdateInfo.FirstOrDefault(info => info.ServerId == serverId);
            if (serverUpdateInfo == null)
                return null;

            // A server with no progress entry reports 0 percent.
            var serverDownloadUpdateProgress = DownloadUpdateProgress.ContainsKey(serverId) ? DownloadUpdateProgress[serverId] : 0;
            return new OneServerUpdateStatus
            {
                UpdateUploadState = UpdateUploadState,
                UploadedUpdateVersion = UploadedUpdateVersion,
                ServerUpdateInfo = serverUpdateInfo,
                UpdateProgress = serverDownloadUpdateProgress
            };
        }
    }
}
