/*
 * Contract deciding whether a subscriber id matches a SubscriberFilter.
 */
#region Using directives

using System;

#endregion

interface ISubscriptionFilter
{
  bool Matches(Guid subscriberId, SubscriberFilter filter);
}
