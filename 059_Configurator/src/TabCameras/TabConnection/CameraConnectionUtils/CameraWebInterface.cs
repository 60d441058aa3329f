/*
 * Opens the configured camera's web page in the default browser, building an http or https URL
 * from the channel's connection settings. A failed launch is logged and swallowed, never thrown to
 * the caller.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Gardalor.Util;

namespace Configurator.TabCameras.TabConnection.CameraConnectionUtils
{
    internal static class CameraWebInterface
    {
        public static void Open(ChannelConnectionSettings channelConnectionSettings)
        {
            // A null secure flag counts as false, so the URL uses plain http.
            var secureConnection = channelConnectionSettings.IsSecureConnectionEnabled.GetValueOrDefault();
            var ip = UrlHelper.GetAddrPointPart(channelConnectionSettings.Ip, AddrPointPart.Host, channelConnectionSettings.Ip);
            var url = (secureConnection ? "https" : "http") + "://" + ip;

            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception e)
            {
                LoggerFactory.LogException(e, "Launching the web browser failed.");
            }
        }
    }
}
