using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Storage
{
    /// <summary>Where this server's config storage answers (empty URLs while it knows of none).</summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = true, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = true)]
    internal class GetStorageLocationRequestProcessor : SingleObjectRequestProcessor<GetStorageLocationRequest, ServerLocation>
    {
        private readonly ISingleServerConfigProvider _serverProvidingService;

        public GetStorageLocationRequestProcessor(ISingleServerConfigProvider serverProvidingService)
        {
            _serverProvidingService = serverProvidingService;
        }

        protected override ServerLocation ProcessAndGetResult(GetStorageLocationRequest request)
        {
            return _serverProvidingService.StorageProvider.GetStorageInfo().StorageLocation;
        }
    }
}
