/*
 * Builds a plugin configuration that lists each distinct analyst plugin id available on any
 * enabled channel in the common configuration. If building the query throws, the error is logged
 * and a configuration with an empty list is returned, so callers never receive null.
 */
using Gardalor;
using Gardalor.Config;
using MessengerBotIntegration.SmartAssistant.Types;
using System;
using System.Collections.Generic;
using System.Linq;

public static class PluginConfigurationFactory
{
    public static PluginsConfiguration Construct(CommonConfig commonConfig)
    {
        PluginsConfiguration pluginsConfiguration = new PluginsConfiguration()
        {
            PluginsConfigurationsCollection = new List<PluginInfo>()
        };
        try
        {
            // The query is deferred, so channels are read and PluginInfo objects are created each
            // time the collection is enumerated, not here. Distinct collapses a plugin id offered
            // by several channels into one entry.
            IEnumerable<PluginInfo> pluginInfos = (from x in commonConfig.ChannelsConfig.SecChannels
                                                   where !x.IsDisabled
                                                   select x).SelectMany((SecChannel x) => x.GetAvailableAnalystPlugins(x.Id)).Distinct()
                                        .Select(delegate(Guid x)
                                            {
                                                PluginInfo pluginInfo = new PluginInfo();
                                                pluginInfo.Id = x;
                                                return pluginInfo;
                                            });
            pluginsConfiguration.PluginsConfigurationsCollection = pluginInfos;
        }
        catch (Exception exception)
        {
            DefaultLoggerHost.Logger.LogException(exception, "Could not construct plugin configuration.(FBC35DED-F3AE-42A9-9D67-6FB48CAC6A11)");
        }
        return pluginsConfiguration;
    }
}
