using System;
using Gardalor.Config;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>What an ONVIF camera's encoders offer, by format (null: the format is not offered).</summary>
    [Serializable]
    public class OnvifDeviceCaps
    {
        public OnvifVideoConfiguration H264Configuration { get; set; }

        public OnvifVideoConfiguration Mpeg4Configuration { get; set; }

        public OnvifVideoConfiguration MjpegConfiguration { get; set; }

        public OnvifVideoConfiguration GetVideoConfigurationByFormat(VideoStreamFormats streamFormat)
        {
            switch (streamFormat)
            {
                case VideoStreamFormats.H264:
                    return H264Configuration;
                case VideoStreamFormats.MPEG4:
                    return Mpeg4Configuration;
                case VideoStreamFormats.MJPEG:
                    return MjpegConfiguration;
                default:
                    return null;
            }
        }
    }
}
