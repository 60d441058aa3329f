/*
 * Exposes the system-wide monitoring settings as a single REST object with no id. Get converts
 * CommonConfig.MonitoringInfo through MonitoringInfoMapper. Put validates the submitted
 * description before the mapper writes it into the config. On non-multiserver editions, reads and
 * writes pass without the inherited product-type check.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Action_;
using Gardalor.CloudIntegration;
using Gardalor.Config;
using Persistence.Monitoring.Converters;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using ConfigStorage.Rest.Configure.Objects.System;

internal class SystemMonitoringInfo : RestResourceBase
{
    private readonly MonitoringInfoMapper _converter;
    /// <summary>
    /// These are the only push intervals, in seconds, that Put accepts. The list also supplies the
    /// text of the error message.
    /// </summary>
    private readonly List<int> _allowedValues = new List<int> {2, 5, 10, 30, 45};
    public SystemMonitoringInfo(MonitoringInfoMapper converter)
    {
        _converter = converter;
    }

    public override void CheckAccessForProductType(IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider,
        ILicenseParametersReader licenseParametersReader,
        HttpRequestMethod httpMethod)
    {
        var systemEditions = licenseParametersReader.LicenseParameters.SystemEdition;
        bool isMultiServerProduct = systemEditions == SystemEditions.Multiserver || systemEditions == SystemEditions.TrialMultiserver;
        // For example, a Put under a non-multiserver edition returns early. The same Put under
        // Multiserver or TrialMultiserver, or any method other than Get or Put, reaches the
        // inherited check.
        if ((httpMethod == HttpRequestMethod.Get || httpMethod == HttpRequestMethod.Put)
                && !isMultiServerProduct)
        {
            return;
        }

        CheckAccessForProductType(multiServerDisabledFeaturesInfoProvider, licenseParametersReader);
    }

    public override object Get(CommonConfig commonConfig)
    {
        var monitoringInfo = commonConfig.MonitoringInfo;
        return _converter.ToRestMonitoringInfo(monitoringInfo);
    }

    public override object Put(CommonConfig config, string requestBody)
    {
        var data = JsonConvert.DeserializeObject<RestMonitoringInfoDescription>(requestBody);
        if (data == null)
        {
            throw new RestParsingException("No monitoring settings to modify");
        }
        if (data.MonitoringUrl == null)
        {
            throw new RestParsingException("MonitoringUrl cannot be empty");
        }
        // Server ids may be absent or empty only when IncludeAllServers is explicitly true. For
        // example, an empty list with IncludeAllServers null or false is rejected.
        if((data.ServerIds == null || data.ServerIds.Count == 0) && (data.IncludeAllServers == null || !data.IncludeAllServers.Value))
        {
            throw new RestParsingException("ServerIds cannot be empty");
        }

        var monitoringPushIntervalSeconds = data.MonitoringPushIntervalSeconds;
        // An interval of 30 passes, while 15 is rejected with a message listing 2, 5, 10, 30, 45.
        if (!_allowedValues.Contains(monitoringPushIntervalSeconds))
        {
            throw new RestParsingException($"Value {monitoringPushIntervalSeconds} is incorrect. Valid values: " + string.Join(", ", _allowedValues));
        }

        _converter.ModifyConfig(config, data);

        return string.Empty;
    }
}
