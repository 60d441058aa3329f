using System;
using System.Diagnostics.CodeAnalysis;
using Gardalor.GUI.Common;
using Gardalor.Util;
using Gardalor.XF;

namespace Configurator.TabCameras.TabConnection.CameraConnectionUtils
{
    public static class CameraWebInterface
    {
        public static void Open(ChannelConnectionSettings channelConnectionSettings)
        {
            // A missing secure flag means plain http.
            var secureConnection = channelConnectionSettings.IsSecureConnectionEnabled.GetValueOrDefault();
            // Takes the host part of the stored address, with the address itself passed as the
            // default.
            var ip = UrlHelper.GetAddrPointPart(channelConnectionSettings.Ip, AddrPointPart.Host, channelConnectionSettings.Ip);
            var url = (secureConnection ? "https" : "http") + "://" + ip;

            try
            {
                WebBrowserStarter.Start(url);
            }
            catch (Exception e)
            {
                // Browser failures are only logged and never thrown to the caller.
                XFProtocol.Log(e, "Launching the web browser failed.");
            }
        }
    }
}
