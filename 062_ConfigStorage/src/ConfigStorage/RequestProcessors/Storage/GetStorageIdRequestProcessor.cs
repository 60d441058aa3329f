using System;
using Gardalor;
using Gardalor.ClientServer;

namespace ConfigStorage.RequestProcessors.Storage
{
    /// <summary>The id of the server that holds this server's config storage (Guid.Empty while it knows of none).</summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = true, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = true)]
    internal class GetStorageIdRequestProcessor : SingleObjectRequestProcessor<GetStorageIdRequest, Box<Guid>>
    {
        private readonly ISingleServerConfigProvider _serverProvidingService;

        public GetStorageIdRequestProcessor(ISingleServerConfigProvider serverProvidingService)
        {
            _serverProvidingService = serverProvidingService;
        }

        protected override Box<Guid> ProcessAndGetResult(GetStorageIdRequest request)
        {
            return new Box<Guid>(_serverProvidingService.StorageProvider.GetStorageInfo().StorageId);
        }
    }
}
