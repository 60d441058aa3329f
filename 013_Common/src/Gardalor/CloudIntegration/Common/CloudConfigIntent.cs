/*
 * Defines four config intents: none, cloud, peer, or peer and cloud.
 */
namespace Gardalor.CloudIntegration.Common
{
    internal enum CloudConfigIntent
    {
        None,
        Cloud,
        Peer,
        PeerAndCloud
    }
}
