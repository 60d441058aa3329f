using System;
using Gardalor;

/// <summary>Gets the common config through the cloud sign-in; a failure comes back in the response.</summary>
internal class CloudConfigClient : ICloudConfigClient
{
    private readonly CloudConnectionService _cloudConnectionService;

    public CloudConfigClient(CloudConnectionService cloudConnectionService)
    {
        _cloudConnectionService = cloudConnectionService;
    }

    public CloudConfigResponse TryGetCommonConfig(ClientCredentials credentials)
    {
        try
        {
            return new CloudConfigResponse(_cloudConnectionService.Authenticate(credentials).CommonConfig);
        }
        catch (Exception ex)
        {
            return new CloudConfigResponse(ex);
        }
    }
}
