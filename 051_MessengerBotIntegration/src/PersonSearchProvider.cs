/*
 * Searches the archive for events of type sourceId on every face-capable channel within a time
 * window, and turns each one into a PersonSearchResult. The archive query runs as a long-running
 * task. Its results may be reversed before they are processed. Only the final event gets a base64
 * annotated snapshot, and all others carry an empty face string. An event that throws is logged
 * and left out of the results, so it does not abort the whole search.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Analysis.FaceRecognition;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util.TaskUtility;

using MessengerBotIntegration.SmartAssistant.Types;

/// <summary>
/// Class PersonSearchProvider.
/// </summary>
internal class PersonSearchProvider
{
	private readonly ArchiveEventSearcher _archiveDataProvider;
	private readonly IConfigProvider _multiServerConfigProvider;
	private readonly FaceSnapshotService _faceSnapshotService;

	/// <summary>
	/// Initializes a new instance of the <see cref="PersonSearchProvider" /> class.
	/// </summary>
	/// <param name="multiServerConfigProvider">The multi server configuration provider.</param>
	/// <param name="archiveConnection">The archive connection.</param>
	/// <param name="serverDataProvider">The server data provider.</param>
	public PersonSearchProvider(IConfigProvider multiServerConfigProvider, 
		ArchiveConnection archiveConnection, 
		IGardalorServerDataProvider serverDataProvider)
	{
		_archiveDataProvider = new ArchiveEventSearcher(archiveConnection);
		_multiServerConfigProvider = multiServerConfigProvider;
		_faceSnapshotService = new FaceSnapshotService(serverDataProvider);
	}

	/// <summary>
	/// Finds the persons asynchronous.
	/// </summary>
	/// <param name="sourceId">The source identifier.</param>
	/// <param name="startTime">The start time.</param>
	/// <param name="toTime">The end time.</param>
	/// <param name="maxResultsCount">The maximum results count.</param>
	/// <param name="reverseOrder">if set to <c>true</c> [reverse order].</param>
	/// <param name="authInfo">The authentication information.</param>
	/// <returns>Task&lt;System.Collections.Generic.List&lt;PersonSearchResult&gt;&gt;.</returns>
	public async Task<List<PersonSearchResult>> FindPersonsAsync(
		Guid sourceId, DateTime startTime, DateTime toTime, int maxResultsCount, 
		bool reverseOrder, AuthInfo authInfo)
	{
		var config = _multiServerConfigProvider.GetFullConfig();
		// Restricts the search to channels that the configuration lists as having faces.
		var channelIds = SelectedItemsStrict<Guid>.CreateStrictSelective(MessengerConfigConverter.GetAllChannelsWithFaces(config));
		var faceAnalystId = new Guid("427F1CC3-2C2F-4F50-8865-56AE99C3610D");
		var eventCategories = SelectedItems<EventCategories>.CreateAll();
		// The end time is clamped to the present; for example, a toTime of tomorrow becomes
		// DateTime.UtcNow, and both bounds are converted to UTC.
		var requestTime = toTime.ToUniversalTime() > DateTime.UtcNow ? DateTime.UtcNow : toTime.ToUniversalTime();
		var rawQueryOptions = new RawQueryOptions();
		// Filters the archive events to those whose EventTypeId equals sourceId.
		rawQueryOptions.AddComparison(
			ArchiveDb.TableFactoryData.EventTableFields.EventTypeId,
			ArchiveDbDataComparisonTypes.Equals, sourceId);
		// The order flag is passed as !reverseOrder with offset 0 and a limit of maxResultsCount;
		// when reverseOrder is true, the returned array is also reversed in place below.
		var searchParams = new SpecialEventsSearchParams(channelIds, faceAnalystId, eventCategories,
			startTime.ToUniversalTime(), requestTime, !reverseOrder, 0, maxResultsCount, null, rawQueryOptions);

		var findSpecialEventsResult = await TaskLauncher.RunLongRunningTaskAsync(() =>
			_archiveDataProvider.FindSpecialEvents(config, searchParams));

		if (reverseOrder)
		{
			Array.Reverse(findSpecialEventsResult.Events);
		}

		var faceFindResults = new List<PersonSearchResult>();

		for (var i = 0; i < findSpecialEventsResult.Events.Length; i++)
		{
			var eventData = findSpecialEventsResult.Events[i];

			try
			{
				// Events whose attachments are not face-detection attachments are skipped without
				// logging.
				var attachments = eventData.RawEvent.GetAttachments() as FaceDetectedNotifyEventAttachments;

				if (attachments == null)
					continue;

				var channelId = eventData.ChannelId;
				var captureTime = eventData.RawEvent.EventTime;
				var personFace = string.Empty;
				// Only the final array element fetches a snapshot; with 5 events, index 4 gets the
				// image. If that last event is skipped, no result has a snapshot.
				var isLast = i == findSpecialEventsResult.Events.Length - 1;

				if (isLast)
				{
					var faceBytes = await _faceSnapshotService.GetAnnotatedSnapshotAsync(
						authInfo, attachments, channelId, eventData.RawEvent.EventTime);

					// A null snapshot leaves personFace as an empty string rather than failing the
					// result.
					if (faceBytes != null)
					{
						personFace = Convert.ToBase64String(faceBytes);
					}
				}

				var faceFindResult = new PersonSearchResult(channelId, captureTime, personFace);

				faceFindResults.Add(faceFindResult);
			}
			catch (Exception ex)
			{
				// Failures are logged with the raw event's type name, and the event is omitted
				// from the returned list.
				var eventType = eventData.RawEvent.GetType().Name;
				DefaultLoggerHost.Logger.LogException(ex, $"Bought data from the archive entered the event log: {eventType}");
			}
		}

		return faceFindResults;
	}
}
