using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>The settings of one of a camera's video streams; a null value leaves the stream's own.</summary>
    public class RestStreamSettings
    {
        public bool? VideoStreamEnabled { get; set; }

        public VideoStreamFormats? VideoFormat { get; set; }

        public string VideoAdditionalParams { get; set; }

        public RotationModes? RotationMode { get; set; }

        public List<CameraStreamRole> Roles { get; set; }
    }
}
