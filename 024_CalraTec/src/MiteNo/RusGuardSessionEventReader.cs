/*
 * Streams RusGuard log messages to NewMessage subscribers from a background thread started in the
 * constructor. The thread connects, then reads the newest event id, then polls for later events
 * every 100 ms. The first two steps retry every 2 seconds until they succeed or Dispose clears
 * _isAlive. Subscribers are called on that thread.
 */
using System;
using System.Linq;
using System.Threading;

namespace MiteNo
{
	internal class RusGuardSessionEventStreamer : IDisposable
	{
		private readonly RusGuardClient _client;
		private readonly Gardalor.IMcLogger _logger;

		private string _sessionId;
		/// <summary>
		/// Volatile so the polling thread sees Dispose's write without a lock.
		/// </summary>
		private volatile bool _isAlive = true;

		public event EventHandler<RusGuardNewMessageEventArgs> NewMessage;

		public RusGuardSessionEventStreamer(RusGuardClient client, Gardalor.IMcLogger logger)
		{
			_client = client;
			_logger = logger;

			Thread thread = new Thread(EventsPollThreadWorkFunc)
			{
				IsBackground = true,
				Name = "RusGuard Events Receive Work Thread " + Guid.NewGuid()
			};
			thread.Start();
		}

		private void EventsPollThreadWorkFunc(object obj)
		{
			long lastEventId = 0;
			bool initializationSuccessful = false;

			while (_isAlive)
			{
				try
				{
					_sessionId = _client.Connect();
					break;
				}
				catch (Exception e)
				{
					_logger.LogException(e, "Error connecting to RusGuard server");
					Thread.Sleep(2 * 1000);
				}
			}

			while (_isAlive)
			{
				try
				{
					lastEventId = GetLastEventId();
					initializationSuccessful = true;
					break;
				}
				catch (Exception e)
				{
					_logger.LogException(e, "Error in getting current event counter");
					Thread.Sleep(2 * 1000);
				}
			}

			while (_isAlive)
			{
				// False only when Dispose ran before the starting event id was read, so nothing is
				// polled.
				if (initializationSuccessful == false)
					break;
				try
				{
					var events = GetEventsFrom(lastEventId);
					var messages = events?.Messages;

					if (messages != null && messages.Any())
					{
						// The id is advanced before handlers run, so a handler exception drops the
						// rest of that batch from delivery.
						lastEventId = messages.Max(x => x.Id);
						foreach (LogMessage message in messages)
							OnNewMessage(message);
					}
				}
				catch (Exception e)
				{
					_logger.LogException(e, "Error in receiving RusGuard Events");
				}

				Thread.Sleep(TimeSpan.FromSeconds(0.1));

			}
		}

		private long GetLastEventId()
		{
			// -1 marks that no id has been read yet; the loop repeats until the latest-event query
			// returns at least one message, and query exceptions propagate to the caller's retry
			// loop.
			long lastEventId = -1;
			while (lastEventId == -1)
			{
				var latestEvent = GetLatestEvent();
				var events = latestEvent?.Messages;
				if (events != null && events.Any())
				{
					lastEventId = events.Max(x => x.Id);
				}
			}

			return lastEventId;
		}

		private LogData GetLatestEvent()
		{
			return _client.GetLastEvent(null, null,
								null, LogSubjectType.None);
		}

		private LogData GetEventsFrom(long fromId)
		{
			// Asks for events from fromId over the widest DateTime range, sorted by date in
			// ascending order.
			return _client.GetEvents(fromId, DateTime.MinValue, DateTime.MaxValue, null, null,
								 null, LogSubjectType.None, 0, 1000, LogMessageSortedColumn.DateTime, SortOrder.Ascending);
		}

		protected virtual void OnNewMessage(LogMessage message)
		{
			var handler = NewMessage;
			// Messages that arrive while no handler is attached are dropped.
			if (handler == null) return;

			var args = new RusGuardNewMessageEventArgs(message);
			handler(this, args);
		}

		public void Dispose()
		{
			_isAlive = false;
			_client.Disconnect(_sessionId);
		}
	}

	internal class RusGuardNewMessageEventArgs : EventArgs
	{
		public RusGuardNewMessageEventArgs(LogMessage message)
		{
			Message = message;
		}

		public LogMessage Message { get; private set; }
	}
}
