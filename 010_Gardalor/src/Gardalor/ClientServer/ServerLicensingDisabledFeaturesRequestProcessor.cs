/*
 * Answers a request for the server's disabled licensing features with a single result object. The
 * platform's disabled-feature list is read from the platform services proxy on each call and
 * wrapped in ServerPlatformDisabledModules. The request's own contents are not used.
 */
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = false, NeedSameVersion = false)]
    public class ServerLicensingDisabledFeaturesRequestProcessor :
        SingleObjectRequestProcessor<ServerLicensingDisabledFeaturesRequest, ServerLicensingDisabledFeatures>
    {
        private readonly PlatformServicesProvider _platformServicesProvider;

        public ServerLicensingDisabledFeaturesRequestProcessor(PlatformServicesProvider platformServicesProvider)
        {
            _platformServicesProvider = platformServicesProvider;
        }

        protected override ServerLicensingDisabledFeatures ProcessAndGetResult(ServerLicensingDisabledFeaturesRequest serverLicensingDisabledFeaturesRequest)
        {
            return new ServerLicensingDisabledFeatures(new ServerPlatformDisabledModules(_platformServicesProvider.GetPlatformServicesProxy().PlatformInformation.PlatformDisabledFeatures)); 
        }
    }

}
