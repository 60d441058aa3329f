namespace Gardalor.Config
{
    /// <summary>Peer-to-peer access through the cloud: the user that the cloud signs in as.</summary>
    public class PeerToPeerSettings
    {
        public User PeerToPeerUser { get; set; }

        public bool IsPeerToPeerEnabled { get; set; }

        /// <summary>The id the cloud gave this system.</summary>
        public System.Guid SystemId { get; set; }
    }
}
