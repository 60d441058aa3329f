namespace Gardalor.Config
{
    /// <summary>The parameters of one stream of a camera: which stream it is and its video format.</summary>
    public class SubStreamParameters
    {
        public SubStreamParameters()
        {
        }

        public SubStreamParameters(StreamTypes streamType)
        {
            StreamType = streamType;
        }

        public StreamTypes StreamType { get; set; }

        public VideoStreamFormats StreamFormat { get; set; }

        /// <summary>
        /// The camera keeps its own resolution, frame rate, compression or profile; otherwise the
        /// program sets the values below on it.
        /// </summary>
        public bool IsUsingCamResolutionSetting { get; set; } = true;

        public bool IsUsingCamFrameRateSetting { get; set; } = true;

        public bool IsUsingCamCompressionSetting { get; set; } = true;

        public bool IsUsingCamProfileSetting { get; set; } = true;

        /// <summary>Width x height, as the camera names it (for example "1920x1080").</summary>
        public Resolution VideoResolution { get; set; }

        public int FrameRate { get; set; }

        public int Compression { get; set; }

        public string Profile { get; set; }

        /// <summary>More request parameters, added to the stream's address as they are.</summary>
        public string AdditionalParams { get; set; }
    }
}
