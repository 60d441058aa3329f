using System;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The system's common config as the integration reads it: the config the server holds, whose id is
/// the system's instance id; ConfigChanged follows the server's config changes.
/// </summary>
internal class MultiServerConfigProvider : IService, IConfigProvider
{
    private readonly ICommonConfigReader _commonConfigReader;
    private CommonConfig _config;

    public MultiServerConfigProvider(ICommonConfigReader commonConfigReader)
    {
        _commonConfigReader = commonConfigReader;
        _commonConfigReader.ConfigOnServerChanged += () =>
        {
            ReloadConfig();
            ConfigChanged?.Invoke();
        };
    }

    public event Action ConfigChanged;

    public CommonConfig GetFullConfig()
    {
        return _config ?? (_config = _commonConfigReader.GetCommonConfig());
    }

    public Guid GetInstanceId()
    {
        return GetFullConfig().Id;
    }

    public void ReloadConfig()
    {
        _config = _commonConfigReader.GetCommonConfig();
    }
}
