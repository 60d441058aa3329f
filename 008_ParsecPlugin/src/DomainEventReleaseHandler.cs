/*
 * Callback signature that receives a ChannelEventReceiver as source and a list of
 * DomainEventReceiver instances marked for release.
 */
using System.Collections.Generic;

internal delegate void DomainEventReleaseHandler(ChannelEventReceiver source, IList<DomainEventReceiver> domainEventMessagesReceiversForRelease);
