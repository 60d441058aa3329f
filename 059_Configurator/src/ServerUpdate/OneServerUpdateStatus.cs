/*
 * Holds the update state of a single server, built by OverallUpdateStatus by combining shared
 * upload data with that server's own info and progress.
 */
using Gardalor.ServerUpdate;

namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Статус обновления для одного сервера
    /// </summary>
    internal class OneServerUpdateStatus
    {
        public UpdateUploadStates UpdateUploadState { get; set; }
        public string UploadedUpdateVersion { get; set; }
        public ServerUpdateInfo ServerUpdateInfo { get; set; }
        public int UpdateProgress { get; set; }
    }
}
