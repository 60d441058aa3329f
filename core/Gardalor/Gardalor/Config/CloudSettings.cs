namespace Gardalor.Config
{
    /// <summary>The system's cloud settings.</summary>
    public class CloudSettings
    {
        public PeerToPeerSettings PeerToPeerSettings { get; set; } = new PeerToPeerSettings();

        /// <summary>True once the system is connected to a cloud account.</summary>
        public bool IsConnected { get; set; }

        /// <summary>True when the administrator disconnected the system from the cloud.</summary>
        public bool IsCloudManuallyDisconnected { get; set; }

        /// <summary>The account the system is connected to.</summary>
        public Gardalor.CloudIntegration.CloudAccountCredentials CloudAccountCredentials { get; set; }
    }
}
