/*
 * Contract for resolving a route from subscription parameters and removing subscribers by id.
 */
#region Using directives

using System;

#endregion

interface IChannel
{
  ChannelRoute Resolve(SubscriptionParameters parameters);
  void RemoveSubscriber(Guid subscriberId);
}
