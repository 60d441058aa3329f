namespace Gardalor.Config
{
    /// <summary>The settings of one stream of a camera.</summary>
    public class CameraStreamSettings
    {
        public CameraStreamSettings()
        {
        }

        /// <summary>Settings of the given stream: its parameters know which stream they are for.</summary>
        public CameraStreamSettings(StreamTypes streamType)
        {
            Parameters = new SubStreamParameters(streamType);
        }

        public bool IsEnabled { get; set; }

        public SubStreamParameters Parameters { get; set; } = new SubStreamParameters();

        /// <summary>How the stream's picture is turned.</summary>
        public RotationModes RotationMode { get; set; }

        /// <summary>What the stream is used for (archive, analytics, the clients' views...).</summary>
        public System.Collections.Generic.List<CameraStreamRole> StreamRoles { get; set; } = new System.Collections.Generic.List<CameraStreamRole>();
    }
}
