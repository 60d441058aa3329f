namespace Gardalor.Config
{
    /// <summary>The system's cloud settings.</summary>
    public class CloudSettings
    {
        public PeerToPeerSettings PeerToPeerSettings { get; set; } = new PeerToPeerSettings();
    }
}
