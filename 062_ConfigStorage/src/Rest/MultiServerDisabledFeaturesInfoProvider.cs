using System.Linq;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;

/// <summary>
/// The features the system's licences leave out: a feature one server's licence leaves out is left out
/// of the whole system. The servers are those of the config storage's config.
/// </summary>
internal class MultiServerDisabledFeaturesInfoProvider : IService, IMultiServerDisabledFeaturesInfoProvider
{
    private readonly IConfigSynchronizer _configStorageService;

    public MultiServerDisabledFeaturesInfoProvider(IConfigSynchronizer configStorageService)
    {
        _configStorageService = configStorageService;
    }

    public DisabledFeaturesInfo GetDisabledFeaturesInfo()
    {
        var result = new DisabledFeaturesInfo();
        foreach (DisabledFeaturesInfo info in _configStorageService.ConfigProvider.GetConfig().Servers
            .Where(server => server.LicParams != null).Select(server => server.LicParams.GetDisabledFeaturesInfo()))
        {
            result.VideowallDisabled |= info.VideowallDisabled;
            result.DuplicateArchiveDisabled |= info.DuplicateArchiveDisabled;
            result.ArchiveThinningHddDays |= info.ArchiveThinningHddDays;
            result.MonitoringDisabled |= info.MonitoringDisabled;
            result.ActiveDirectoryDisabled |= info.ActiveDirectoryDisabled;
            result.PriorityPtzDisabled |= info.PriorityPtzDisabled;
            result.IgnoreAlarmDuringPlanDisabled |= info.IgnoreAlarmDuringPlanDisabled;
            result.IsRestConfigurationDisabled |= info.IsRestConfigurationDisabled;
            result.IsArchiveEpisodesDisabled |= info.IsArchiveEpisodesDisabled;
            result.IsAdvancedPtzDisabled |= info.IsAdvancedPtzDisabled;
            result.IsEventsAndEpisodesTabDisabled |= info.IsEventsAndEpisodesTabDisabled;
        }
        return result;
    }
}
