/*
 * Builds the RTSP URL for a channel. Host and port come from the settings provider, and the path
 * is fixed to "rtsp". The query carries the channel Id, an optional sound flag and an optional
 * stream type. For example, an alternative stream with sound gives the query
 * channelid=<id>&sound=on&streamtype=alternative.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Network;

namespace Configurator.TabCameras.TabConnection.RtspUrl
{
    internal class RtspUrlGenerator
    {
        private readonly IRtspSettingsProvider _settingsProvider;

        public RtspUrlGenerator(IRtspSettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider;
        }

        public async Task<string> GetUrlAsync(Guid channelId, StreamTypes streamType, bool isSoundOn)
        {
            // The address is read synchronously; only the port lookup is awaited.
            var serverIp = _settingsProvider.GetServerAddress(channelId);
            var rtspPort = await _settingsProvider.GetRtspPortAsync(channelId);

            return (new UriBuilder("rtsp", serverIp, rtspPort, "rtsp")
                {
                    Query = GetQueryParamsString(channelId, isSoundOn, streamType)
                })
                .ToString();
        }

        private static string GetQueryParamsString(Guid channelId, bool isSoundOn, StreamTypes streamType)
        {
#pragma warning disable CA1305 // Specify IFormatProvider
            var queryCollection = new NameValueCollection
            {
                ["channelid"] = channelId.ToString()
            };

            if (isSoundOn)
                queryCollection["sound"] = "on";
            // The default stream type sends no streamtype parameter. Other types send the
            // lowercase name the server reads (StreamTypes has several names for one stream).
            if (streamType != StreamTypes.Default)
                queryCollection["streamtype"] = GetStreamTypeName(streamType);

            // NameValueCollection keeps keys in the order they were added, so channelid always
            // comes first. Values are joined as given, without URL encoding.
            return string.Join("&", queryCollection.AllKeys.Select(key => key + "=" + queryCollection[key]));
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        private static string GetStreamTypeName(StreamTypes streamType)
        {
            switch (streamType)
            {
                // These four get explicit names because their lowercased enum names would differ;
                // for example, MainStream maps to "main", not "mainstream".
                case StreamTypes.MainStream:
                    return "main";
                case StreamTypes.AlternativeStream:
                    return "alternative";
                case StreamTypes.SecondAlternativeStream:
                    return "secondalternative";
                case StreamTypes.ThirdAlternativeStream:
                    return "thirdalternative";
                // Any other value is sent as its lowercased enum name.
                default:
                    return streamType.ToString().ToLower();
            }
        }
    }
}
