namespace Gardalor.Config
{
    /// <summary>The settings of one stream of a camera.</summary>
    public class CameraStreamSettings
    {
        public bool IsEnabled { get; set; }

        public SubStreamParameters Parameters { get; set; } = new SubStreamParameters();

        /// <summary>What the stream is used for (archive, analytics, the clients' views...).</summary>
        public System.Collections.Generic.List<CameraStreamRole> StreamRoles { get; set; } = new System.Collections.Generic.List<CameraStreamRole>();
    }
}
