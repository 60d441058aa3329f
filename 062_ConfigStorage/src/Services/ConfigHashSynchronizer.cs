/// <summary>
/// Keeps the hashes of the users' configs in step with the config. UserConfigHashService computes a hash
/// from the config of the moment and keeps it by the config's revision, so a new revision needs nothing done here.
/// </summary>
internal class ConfigHashSynchronizer
{
    public ConfigHashSynchronizer(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService, IBlockPolicy blockPolicy)
    {
    }

    public void Start()
    {
    }
}
