using Gardalor.Config;

/// <summary>
/// What the server's access checks work with: the outside commands, the authorizator and the config
/// storage. The authorizator reads the server's current config at each check, so a new config needs no update here.
/// </summary>
internal class ServerAccessUpdater
{
    public ServerAccessUpdater(CommandProcessorLocator commandProcessorLocator, IAuthorizator authorizator, IConfigSynchronizer configStorageService,
        ISingleServerConfigProvider serverProvidingService)
    {
    }
}
