/*
 * Reports the attachment status of the server id in the request, read from the storage config
 * provider and wrapped in a Box. The redirecting base is given the local storage provider and the
 * same config provider.
 */
using Gardalor;
using Gardalor.ClientServer;
using ConfigStorage.StorageProviding;

namespace ConfigStorage.RequestProcessors.Storage
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedConfig = false,
        NeedLicense = false,
        CanExecuteWhenIncorrectState = false)]
    class ServerAttachmentStatusRequestProcessor : RedirectStreamedRequestProcessor<ServerAttachmentStatusRequest, Box<ServerAttachmentStatus>>
    {
        private readonly IConfigProvider _configStorageReader;

        public ServerAttachmentStatusRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(serverProvidingService.StorageProvider, configStorageService.ConfigProvider)
        {
            _configStorageReader = configStorageService.ConfigProvider;
        }

        protected override Box<ServerAttachmentStatus> GetData(ServerAttachmentStatusRequest request)
        {
            // No rights check is made here. The status comes straight from the provider for the
            // requested server id.
            return new Box<ServerAttachmentStatus>(_configStorageReader.GetServerAttachmentStatus(request.ServerId));
        }
    }
}
