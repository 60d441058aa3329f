using System;
using Gardalor.Config;

/// <summary>What the cloud sign-in gave: a config, no config, or the exception it failed with.</summary>
public class CloudConfigResponse
{
    public CloudConfigResponse(CommonConfig commonConfig)
    {
        CommonConfig = commonConfig;
    }

    public CloudConfigResponse(Exception exception)
    {
        Exception = exception;
    }

    public CommonConfig CommonConfig { get; }

    public Exception Exception { get; }

    public bool GotException()
    {
        return Exception != null;
    }

    public bool HaveCommonConfig()
    {
        return CommonConfig != null;
    }
}
