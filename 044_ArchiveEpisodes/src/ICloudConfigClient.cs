using Gardalor;

/// <summary>Gets the common config through the cloud sign-in.</summary>
public interface ICloudConfigClient
{
    /// <summary>Never throws: a failure is in the response.</summary>
    CloudConfigResponse TryGetCommonConfig(ClientCredentials credentials);
}
