using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

/// <summary>What the client's config requests use: the signed-in credentials, the authorizator and the config flags.</summary>
internal static class ConfigClientFactory
{
    public static IAuthorizator Authorizator { get; private set; }

    public static IGeneralConfigParamsReader GeneralConfigParams { get; private set; }

    public static void SetDependencies(IAuthorizator authorizator, IGeneralConfigParamsReader generalConfigParams)
    {
        Authorizator = authorizator;
        GeneralConfigParams = generalConfigParams;
    }

    public static ClientCredentials CreateCredentials()
    {
        return ClientConfigHolder.GetClientCredentials();
    }
}
