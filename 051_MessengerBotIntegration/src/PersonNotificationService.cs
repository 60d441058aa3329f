/*
 * Sends one-shot smart-assistant notifications when a face event matches a person that users have
 * subscribed to. HandleFaceEvent files a subscriber under a person id and starts the real-time
 * event stream. Each received face event is matched against that map and filtered by the
 * subscriber's archive rights on the event's channel, and the matched subscribers are removed.
 * Those subscribers then get one message with camera, person names, time and an annotated
 * snapshot, all fetched with the first subscriber's credentials. One lock guards the shared
 * subscriber map, and listening stops once the map empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Analysis.FaceRecognition;
using MessengerBotIntegration.SmartAssistant;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;
using Gardalor.ConfigProviding;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Config;

internal class PersonNotificationService : IService, IFaceEventHandler
{
	private readonly IRealTimeEventSource _multiServerEventReceiver;
	private readonly IConfigProvider _multiServerConfigProvider;
	private readonly ISessionContextProvider _faceDataProviderResolver;
	private readonly ISingleServerConfigReader _singleServerConfigReader;
	private readonly IAuthorizator _authorizator;
	private readonly FaceSnapshotService _faceSnapshotService;
	private ISmartAssistantClient _notificationHandler;
	/// <summary>
	/// Pending subscriptions per person id; subscribers leave their list once notified, and a key
	/// is dropped when its list becomes empty.
	/// </summary>
	private readonly Dictionary<Guid, List<NotificationSubscriber>> _subscribersByPersonId = new Dictionary<Guid, List<NotificationSubscriber>>();
	private readonly object _syncRoot = new object();

	public PersonNotificationService(IRealTimeEventSource multiServerEventReceiver, IFrameProvider framesReceiver, IConfigProvider multiServerConfigProvider, ISessionContextProvider faceDataProviderResolver, ISingleServerConfigReader singleServerConfigReader, IAuthorizator authorizator)
	{
		_multiServerEventReceiver = multiServerEventReceiver;
		_multiServerConfigProvider = multiServerConfigProvider;
		_faceDataProviderResolver = faceDataProviderResolver;
		_singleServerConfigReader = singleServerConfigReader;
		_authorizator = authorizator;

		_faceSnapshotService = new FaceSnapshotService(framesReceiver);

		// The handler is attached once here, while HandleFaceEvent and TryGetUsersToNotify start
		// and stop the stream as subscriptions come and go.
		_multiServerEventReceiver.EventReceived += NotifyUsersAboutReceivedEventAsync;
	}

	/// <summary>
	/// Must be set before the first matching event arrives, since SendNotificationToUsersAsync
	/// calls it directly.
	/// </summary>
	public ISmartAssistantClient NotificationHandler
	{
		get
		{
			return _notificationHandler;
		}
		set
		{
			_notificationHandler = value;
		}
	}

	public void HandleFaceEvent(NotificationSubscriber subscriber, Guid personId)
	{
		lock (_syncRoot)
		{
			// Called on every subscription, so the stream resumes after TryGetUsersToNotify has
			// stopped it for an empty map.
			_multiServerEventReceiver.StartListening();

			if (_subscribersByPersonId.TryGetValue(personId, out var subscribers))
			{
				// A repeat subscription for the same person is ignored; sameness is decided by
				// NotificationSubscriber's equality.
				if (!subscribers.Contains(subscriber))
				{
					subscribers.Add(subscriber);
				}
			}
			else
			{
				_subscribersByPersonId[personId] = new List<NotificationSubscriber>
				{
					subscriber
				};
			}
		}
	}

	/// <summary>
	/// Must be async void to match the event signature, so the catch keeps any failure from
	/// escaping to the event source and only logs it.
	/// </summary>
	private async void NotifyUsersAboutReceivedEventAsync(CoreEvent coreEvent)
	{
		try
		{
			if (coreEvent.RawEvent.GetAttachments() is FaceDetectedNotifyEventAttachments faceEvent && TryGetUsersToNotify(coreEvent, faceEvent, out var usersToNotification))
			{
				// Runs outside the lock, so snapshot and network calls never block new
				// subscriptions.
				await SendNotificationToUsersAsync(coreEvent, usersToNotification, faceEvent).ConfigureAwait(false);
			}
		}
		catch (Exception ex)
		{
			DefaultLoggerHost.Logger.LogException(ex, "Error when sending notifications for a smart assistant.(FFAB2B8A-279E-4088-B2D3-3F1691FE6133)");
		}
	}

	private async Task SendNotificationToUsersAsync(CoreEvent coreEvent, List<NotificationSubscriber> eventSubscribers, FaceDetectedNotifyEventAttachments faceEvent)
	{
		var commonConfig = _multiServerConfigProvider.GetFullConfig();

		var base64EncodedEventFrame = await GetBase64EncodedEventFrameOrDefaultAsync(coreEvent, eventSubscribers, faceEvent).ConfigureAwait(false);

		// The list is non-empty because TryGetUsersToNotify returns true only then; the first
		// subscriber's credentials and module serve the lookup for all recipients.
		var firstSubscriber = eventSubscribers.First();
		var personDescription = await GetPersonDescriptionAsync(faceEvent.FaceId, firstSubscriber.AuthInfo, firstSubscriber.Module).ConfigureAwait(false);

		var channel = commonConfig.ChannelsConfig.SecChannels.FirstOrDefault(secChannel => secChannel.Id == coreEvent.ChannelId);
		var serverId = _singleServerConfigReader.TryGetServerId();

		var body = new PersonNotificationResponse
		{
			ServerId = serverId,
			UsersToNotification = eventSubscribers.Select(subscriber => subscriber.UserId).ToList(),
			CameraId = coreEvent.ChannelId,
			CameraName = channel?.Name,
			PersonId = faceEvent.FaceId,
			PhotoBase64 = base64EncodedEventFrame ?? string.Empty,
			DateTime = coreEvent.RawEvent.EventTime.ToLocalTime(),
			EventType = coreEvent.RawEvent.GetType().ToString()
		};

		// Names are filled only on success; otherwise the notification is still sent, carrying the
		// lookup's code and error message without names.
		if (personDescription.Code == System.Net.HttpStatusCode.OK)
		{
			body.FirstName = personDescription.Payload.FirstName;
			body.LastName = personDescription.Payload.SecondName;
			body.Patronymic = personDescription.Payload.Patronymic;
		}

		var response = new PayloadWrapper<PersonNotificationResponse>
		{
			Code = personDescription.Code,
			ErrorMessage = personDescription.ErrorMessage,
			Payload = body
		};

		// Connects before each send.
		await NotificationHandler.ConnectAsync().ConfigureAwait(false);
		await NotificationHandler.SendAsync(SmartAssistantMethod.PostNotifyPerson, response).ConfigureAwait(false);
	}

	private async Task<PayloadWrapper<DetailedPersonDescription>> GetPersonDescriptionAsync(Guid personId, AuthInfo authInfo, string module)
	{
		var requestParameters = new GetPersonRequestParameters
		{
			PersonId = personId,
			Module = module
		};

		var pw = await _faceDataProviderResolver.GetSessionContext().GetPerson(authInfo, requestParameters).ConfigureAwait(false);

		return pw;
	}

	/// <summary>Tries to find subscribers that needs to be notified about event.</summary>
	private bool TryGetUsersToNotify(CoreEvent coreEvent, FaceDetectedNotifyEventAttachments faceEvent, out List<NotificationSubscriber> usersToNotification)
	{
		usersToNotification = new List<NotificationSubscriber>();

		lock (_syncRoot)
		{
			if (!_subscribersByPersonId.TryGetValue(faceEvent.FaceId, out var subscribers))
			{
				return false;
			}

			// Only subscribers allowed to view the archive of the event's channel are notified;
			// the rest stay subscribed. Example: person P has A (granted) and B (not granted), so
			// A is returned and removed while B remains under P.
			usersToNotification = subscribers.Where(c => IsGrantedArchive(c, coreEvent)).ToList();

			if (!usersToNotification.Any())
			{
				return false;
			}

			// Consumes the notified subscribers, so each subscription fires at most once.
			subscribers = subscribers.Except(usersToNotification).ToList();

			if (!subscribers.Any())
			{
				_subscribersByPersonId.Remove(faceEvent.FaceId);
			}
			else
			{
				_subscribersByPersonId[faceEvent.FaceId] = subscribers;
			}

			// Once no person has a pending subscriber the stream is stopped; the next
			// HandleFaceEvent restarts it.
			if (_subscribersByPersonId.Count == 0)
				_multiServerEventReceiver.StopListening();
		}

		return true;
	}

	/// <summary>Returns a base 64 encoded string representing a frame screenshot from which the event was triggered. If it cant to do it - an empty string.</summary>
	private async Task<string> GetBase64EncodedEventFrameOrDefaultAsync(CoreEvent coreEvent, List<NotificationSubscriber> usersToNotification, FaceDetectedNotifyEventAttachments faceEvent)
	{
		var subscriber = usersToNotification.First();

		var photo = await _faceSnapshotService.GetAnnotatedSnapshotAsync(subscriber.AuthInfo, faceEvent, coreEvent.ChannelId, coreEvent.RawEvent.EventTime).ConfigureAwait(false);

		// A missing snapshot gives an empty photo field instead of failing the whole notification.
		if (photo == null)
		{
			return string.Empty;
		}

		return Convert.ToBase64String(photo);
	}

	private bool IsGrantedArchive(NotificationSubscriber subscriber, CoreEvent coreEvent)
	{
		var commonConfig = _multiServerConfigProvider.GetFullConfig();
		// The user is resolved from stored auth info at event time, so rights are checked as they
		// stand when the event arrives, not when the subscription was made.
		var user = _authorizator.TryGetAuthenticatedUser(subscriber.AuthInfo);

		return _authorizator.IsGrantedArchiveForUser(user, coreEvent.ChannelId);
	}
}
