/*
 * Moves channels to the new motion-detection setup in two passes over the same enumerable. The
 * first pass detaches internal plugin analysts from channels. The second switches each channel not
 * yet in New mode, resets its analysis flags, and replaces all its zones with one default zone.
 * Errors in the registry lookup and in the zone pass are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using GUISDK;

namespace Configurator.MainMenu
{
    static class ConfigUpdater
    {
        public static void UpdateConfig(IEnumerable<SecChannel> channels)
        {
            UpdatePluginsIfNeeded(channels);
            UpdateMdConfigModeAndZonesIfNeeded(channels);
        }

        /// <summary>
        /// Gathers the plugin GUIDs from the registry and keeps those not listed as external. If
        /// reading the registry throws, the error is logged and whatever was gathered before the
        /// failure is still filtered.
        /// </summary>
        private static List<Guid> GetInternalMotionDetectorPluginIdentifiers()
        {
            var needPlugins = new List<PluginDefinition>();

            try
            {
                // A base plugin whose GUID also appears in ExtraPlugins is left out here, so its
                // extra definition, added next, is the only one listed.
                needPlugins = ServiceHub.GetPluginRegistry().Plugins.Values.Where(plugDef => !ServiceHub.GetPluginRegistry().ExtraPlugins.ContainsKey(plugDef.Descriptor.GUID)).ToList();
                needPlugins.AddRange(ServiceHub.GetPluginRegistry().ExtraPlugins.Values);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Failed to get plugin definition by identifier");
            }

            var retval = new List<Guid>();
            foreach (var plug in needPlugins)
            {
                var guid = plug.Descriptor.GUID;
                if (!ServiceHub.GetPluginRegistry().GetSettings().GetExternalPluginIds().Contains(guid))
                {
                    retval.Add(guid);
                }
            }

            return retval;
        }

        private static void UpdateActivePluginsForChannel(SecChannel secChannel, List<Guid> pluginDefinitions)
        {
            // A channel using the software motion detector without camera motion detection keeps
            // its analysts. Every other combination has the matching internal ones removed.
            if (!secChannel.IsCamMDEnabled && secChannel.IsMotionDetectorEnabled)
            {
                return;
            }

            var pluginGuidToRemove = new List<Guid>();
            // The matches are copied into their own list first, so AttachedAnalysts is not
            // modified while the lazy Where query is still reading it.
            pluginGuidToRemove.AddRange(secChannel.AttachedAnalysts.Where(pluginDefinitions.Contains));
            foreach (var pluginGuid in pluginGuidToRemove)
            {
                secChannel.AttachedAnalysts.Remove(pluginGuid);
            }
        }

        private static void UpdatePluginsIfNeeded(IEnumerable<SecChannel> channels)
        {
            var pluginDefinitions = GetInternalMotionDetectorPluginIdentifiers();
            foreach (var channel in channels)
            {
                UpdateActivePluginsForChannel(channel, pluginDefinitions);
            }
        }

        private static void UpdateMdConfigModeAndZonesIfNeeded(IEnumerable<SecChannel> channels)
        {
            try
            {
                foreach (var channel in channels)
                {
                    // Channels already in New mode are left untouched, so running the update again
                    // changes nothing for them.
                    if (channel.MdConfigMode == MdConfigModes.New) continue;

                    channel.MdConfigMode = MdConfigModes.New;
                    channel.IsUseAnalyzeTemp = false;
                    // A main stream in NVR_HIK or H265 gives UseOnlyIFrame true and optimized
                    // analysis false; any other format gives the reverse.
                    var isInputFormatPlain = channel.MainStreamSettings.StreamFormat == VideoStreamFormats.NVR_HIK || channel.MainStreamSettings.StreamFormat == VideoStreamFormats.H265;
                    channel.UseOnlyIFrame = isInputFormatPlain;
                    channel.IsUseOprimizedAnalyzeTemp = !isInputFormatPlain;
                    // ToList takes a snapshot, so RemoveZone does not change the collection being
                    // iterated.
                    foreach (var zone in channel.Zones.ToList())
                    {
                        channel.RemoveZone(zone);
                    }

                    // The single replacement zone inherits the channel-level minimum object width
                    // and height.
                    var channelZone = MDZoneDef.CreateFromZoneBase(new ZoneBase { Name = Localization.Strings.Common.Config.SecChannel.DefaultZoneName });
                    channelZone.MinObjHeight = channel.MinObjHeight;
                    channelZone.MinObjWidth = channel.MinObjWidth;
                    channel.AddZone(channelZone);
                }
            }
            catch (Exception ex)
            {
                // The try wraps the whole loop, so one failing channel stops the rest; channels
                // handled before it stay converted.
                Logger.LogError(ex, "Fail to update old motion detection params on channels");
            }
        }
    }
}
