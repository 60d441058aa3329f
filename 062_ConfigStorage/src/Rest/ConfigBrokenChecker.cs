using System;
using System.Linq;
using Gardalor.Config;

/// <summary>
/// Checks a config a REST change would save: every channel is bound to a server of the config, and no
/// server runs more of a licensed kind of channel than its licence counts (LicenseCheckHelper). Each
/// broken rule goes to the reporter and to the caller.
/// </summary>
internal class ConfigBrokenChecker
{
    private readonly CommonConfig _config;
    private readonly ConfigErrorReporter _reporter;

    public ConfigBrokenChecker(CommonConfig config, UserGroup group, DisabledFeaturesInfo disabledFeaturesInfo, ConfigErrorReporter reporter)
    {
        _config = config;
        _reporter = reporter;
    }

    public void ProcessValidation(Action<ConfigValidationResult> onBrokenRule)
    {
        foreach (SecChannel channel in _config.ChannelsConfig.SecChannels)
        {
            ChannelBindings bindings = _config.TryGetBindings(channel.Id);
            if (bindings == null || !_config.Servers.Any(server => server.Id == bindings.ServerId))
            {
                Report(new ConfigValidationResult($"Channel {channel.Name} ({channel.Id}) is bound to no server of the config"), onBrokenRule);
            }
        }
        foreach (SecServer server in _config.Servers.Where(server => server.LicParams != null))
        {
            foreach (string error in LicenseCheckHelper.GetLicErrorsForServer(server.LicParams, _config, server.Id))
            {
                Report(new ConfigValidationResult($"Server {server.Name} ({server.Id}): {error}"), onBrokenRule);
            }
        }
    }

    public void FinishValidation()
    {
        _reporter.Finish();
    }

    private void Report(ConfigValidationResult result, Action<ConfigValidationResult> onBrokenRule)
    {
        _reporter.Report(result);
        onBrokenRule(result);
    }
}
