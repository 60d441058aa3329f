/*
 * Contract to create a channel from parameters and a raw frame provider, and to get or remove
 * channels by key.
 */
#region Using directives


using Gardalor.RealTimeFrameProviding;

#endregion

interface IChannelManager
{
  IChannel CreateAndAddChannel(
    SubscriptionParameters subscriptionParameters,
    IRawFramesProvider rawFrameReader);
  void RemoveChannel(ChannelKey key);
  IChannel GetChannel(ChannelKey key);
}
