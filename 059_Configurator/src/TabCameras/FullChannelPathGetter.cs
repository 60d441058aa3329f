/*
 * Builds the display path of a channel as a list of names, starting with the channel's own name
 * and followed by the names of the objects that contain it, from the nearest outward.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCameras
{
    internal static class FullChannelPathGetter
    {
        /// <summary>
        /// If the channel has no parent, the list holds only its name. A channel Cam1 inside Floor2
        /// inside Building gives Cam1, Floor2, Building. Objects with empty names are skipped, and
        /// the walk stops when there is no parent or the lookup throws a GardalorException.
        /// </summary>
        public static List<string> GetFullChannelPath(Guid channelId, string name, CommonConfig config)
        {
            var pathChain = config.ChannelsConfig.RootSecObject.FindParentSecObj(channelId);

            var guiPathChain = new List<string> { name };
            if (pathChain == null)
            {
                return guiPathChain;
            }

            SecObject secObj = pathChain;
            while (secObj != null)
            {
                if (!string.IsNullOrEmpty(secObj.Name))
                {
                    guiPathChain.Add(secObj.Name);
                }

                try
                {
                    secObj = config.ChannelsConfig.GetParentSecObject(secObj.Id);
                }
                catch (GardalorException)
                {
                    secObj = null;
                }
            }

            return guiPathChain;
        }
    }
}
