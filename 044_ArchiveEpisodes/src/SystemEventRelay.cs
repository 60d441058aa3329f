/*
 * Forwards core events and keeps track of who is subscribed to system events. A system event goes
 * to the system-events channel, and any other event goes as a command to the real-time channel
 * named by its ChannelId. _subscriberIds records every id currently subscribed on that channel.
 * Each subscribe call first removes an earlier subscription under the same id, and
 * UnsubscribeAllSystemEvents can reach every subscriber. All channel subscription calls and list
 * changes happen under _syncRoot.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.RealTimeFrameProviding;

public class SystemEventRelay : ISystemEventRelay
{
	private readonly ISystemEventsGeneratorHost _systemEventsChannel;
	private readonly IRtChannelsController _rtChannelsController;
	/// <summary>
	/// Holds each id at most once, because every subscribe path unsubscribes the id before adding
	/// it again.
	/// </summary>
	private readonly List<Guid> _subscriberIds = new List<Guid>();
	private readonly object _syncRoot = new object();

	public SystemEventRelay(IRtChannelsController rtChannelsController, ServerSystemEventsChannel clientRealTimeSystemEventsChannel)
	{
		if (rtChannelsController == null)
		{
			throw new ArgumentNullException("rtChannelsController");
		}
		if (clientRealTimeSystemEventsChannel == null)
		{
			throw new ArgumentNullException("clientRealTimeSystemEventsChannel");
		}
		_rtChannelsController = rtChannelsController;
		_systemEventsChannel = clientRealTimeSystemEventsChannel;
	}

	public void GenerateCoreEventOnServer(CoreEvent coreEvent)
	{
		if (coreEvent.IsSystemEvent())
		{
			lock (_syncRoot)
			{
				_systemEventsChannel.GenerateSystemEventOnServer(coreEvent);
			}
			return;
		}
		// If no channel exists for the ChannelId, the null-conditional call drops the event with
		// no error, and useAsyncMode lets this call return without waiting for the command.
		_rtChannelsController.GetRealTimeCameraChannel(coreEvent.ChannelId)?.ExecCommand(new GenerateEventCommand(coreEvent), useAsyncMode: true);
	}

	public void UnsubscribeSystemEvent(Guid subscriberId)
	{
		lock (_syncRoot)
		{
			UnsubscribeInternal(subscriberId);
		}
	}

	public void SubscribeSystemEvent(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler)
	{
		if (systemEventType == null)
		{
			throw new ArgumentNullException("systemEventType");
		}
		if (handler == null)
		{
			throw new ArgumentNullException("handler");
		}
		lock (_syncRoot)
		{
			// Calling this twice with the same id replaces the first subscription, so the
			// subscriber never receives an event twice.
			UnsubscribeInternal(subscriberId);
			SubscribeSystemEventInternal(subscriberId, systemEventType, handler);
		}
	}

	public void SubscribeSystemEvent(Guid subscriberId, NewChannelEventEventHandler handler)
	{
		if (handler == null)
		{
			throw new ArgumentNullException("handler");
		}
		lock (_syncRoot)
		{
			UnsubscribeInternal(subscriberId);
			SubscribeAllSystemEventInternal(subscriberId, handler);
		}
	}

	public void UnsubscribeAllSystemEvents()
	{
		lock (_syncRoot)
		{
			foreach (Guid item in _subscriberIds)
			{
				_systemEventsChannel.UnsubscribeEvents(item);
			}
			// Clearing after the loop, not inside it, keeps the list unchanged while foreach is
			// still reading it.
			_subscriberIds.Clear();
		}
	}

	private void UnsubscribeInternal(Guid subscriberId)
	{
		// An id that is not subscribed is ignored and the channel is not called.
		if (_subscriberIds.Contains(subscriberId))
		{
			_systemEventsChannel.UnsubscribeEvents(subscriberId);
			_subscriberIds.Remove(subscriberId);
		}
	}

	private void SubscribeSystemEventInternal(Guid subscriberId, Type systemEventType, NewChannelEventEventHandler handler)
	{
		// The selection holds only the GUID of systemEventType, so this handler receives events of
		// that one type.
		_systemEventsChannel.SubscribeEvents(subscriberId, new SystemEventsSubscriber(SelectedItems<Guid>.CreateSelective(systemEventType.GUID), handler));
		_subscriberIds.Add(subscriberId);
	}

	private void SubscribeAllSystemEventInternal(Guid subscriberId, NewChannelEventEventHandler handler)
	{
		// CreateAll selects every system event type, so this handler receives all system events.
		_systemEventsChannel.SubscribeEvents(subscriberId, new SystemEventsSubscriber(SelectedItems<Guid>.CreateAll(), handler));
		_subscriberIds.Add(subscriberId);
	}
}
