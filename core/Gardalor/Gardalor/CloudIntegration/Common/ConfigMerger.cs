using System;
using System.Collections.Generic;
using Gardalor.ClientServer;
using Gardalor.CloudIntegration.DataTransferObjects;
using Gardalor.Config;

namespace Gardalor.CloudIntegration.Common
{
    /// <summary>Merges the configs a cloud account reaches into one.</summary>
    public interface ConfigMerger
    {
        CommonConfig MergeCloudConfigs(List<Tuple<ServerUrls, CommonConfig>> cloudServersAndConfigs, string cloudUserName);

        ConfigReceiveResult MergePeerWithCloudConfig(CommonConfig peerConfig, CommonConfig cloudConfig,
            CloudUserConnectionInformation connectionInformation);
    }
}
