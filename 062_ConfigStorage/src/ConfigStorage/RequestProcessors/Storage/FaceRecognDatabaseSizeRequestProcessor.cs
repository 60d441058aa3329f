/*
 * Reports the largest face-recognition database size permitted by the license parameters of any
 * server in the storage configuration. The redirecting base is given the local storage provider
 * and the storage config provider. GetData supplies the value, boxed as an object.
 */
using Gardalor.ClientServer;
using Gardalor.ClientServer.FaceRecognitionLicense;
using Gardalor.Config;
using ConfigStorage.StorageProviding;
using System.Linq;

namespace ConfigStorage.RequestProcessors.Storage
{
    [RequestProcessorRegInfo(
        NeedSameVersion = false,
        NeedAuth = false,
        NeedConfig = true,
        NeedLicense = true,
        CanExecuteWhenIncorrectState = false)]
    class FaceRecognDatabaseSizeRequestProcessor : RedirectStreamedRequestProcessor<FaceRecognDatabaseSizeRequest, object>
    {
        private readonly IConfigProvider _configStorageReader;

        public FaceRecognDatabaseSizeRequestProcessor(IConfigSynchronizer configStorageService, ISingleServerConfigProvider serverProvidingService)
            : base(
            serverProvidingService.StorageProvider,
            configStorageService.ConfigProvider)
        {
            // This is the same config provider that is passed to the base.
            _configStorageReader = configStorageService.ConfigProvider;
        }

        protected override object GetData(FaceRecognDatabaseSizeRequest request)
        {
            // Takes the maximum over all servers, so servers licensed for 1000 and 5000 give 5000.
            var maxFaceRecognDatabaseSize = _configStorageReader.GetConfig().Servers.Select(server => server.LicParams)
                .Select(@params => @params.MaxFaceRecognDatabaseSize)
                .Max();

            return maxFaceRecognDatabaseSize;
        }
    }
}
