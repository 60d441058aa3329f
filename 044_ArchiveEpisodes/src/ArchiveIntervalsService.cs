/*
 * Collects archive time intervals for a set of channels without throwing. The async entry point
 * reads the current auth, then runs the query on a long-running task. Channels are grouped by the
 * archive that stores them, and each archive is asked once for the channels of its group. When
 * there are several archives, they are asked in parallel. Results are merged into one list under a
 * shared lock and returned sorted. Any failure produces an empty list or leaves out only that
 * archive's intervals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.ClientServer.ClientLib;
using Gardalor.NewArchive;

public class ArchiveIntervalsService : IService, IArchiveIntervalsProvider {
	private readonly ArchiveIntervalsSource _serversStorage;

	public ArchiveIntervalsService(ArchiveIntervalsSource serversStorage) {
		_serversStorage = serversStorage;
	}

	public Task<List<ArchiveDateTimeInterval>> GetArchiveIntervalsAsync(List<Guid> channelIds, DateTime tFrom, DateTime tTo) {
		// Auth is read on the calling thread and handed to the background task as an argument.
		var authInfo = AuthInfo.GetCurrent();

		// With no auth, a finished task with an empty list is returned and no server is contacted.
		if (authInfo == null) {
			return Task.FromResult(new List<ArchiveDateTimeInterval>());
		} else {
			return Task.Factory.StartNew(() => GetArchiveIntervals(channelIds, tFrom, tTo, authInfo), TaskCreationOptions.LongRunning);
		}
	}

	private List<ArchiveDateTimeInterval> GetArchiveIntervals(List<Guid> channelIds, DateTime tFrom, DateTime tTo, AuthInfo authInfo) {
		try {
			var syncObj = new object();
			var intervals = new List<ArchiveDateTimeInterval>();
			var archivesAndChannels = new Dictionary<ArchiveInfo, List<Guid>>();

			foreach (var channelId in channelIds) {
				var archives = _serversStorage.GetArchives(channelId, authInfo);

				foreach (var archive in archives) {
					// Groups channels per archive using Equals. For example, channels A and B both
					// stored in archive X give X → [A, B].
					if (archivesAndChannels.Any(x => x.Key.Equals(archive))) {
						archivesAndChannels.Single(x => x.Key.Equals(archive)).Value.Add(channelId);
					} else {
						archivesAndChannels[archive] = new List<Guid> { channelId };
					}
				}
			}

			// With exactly one archive, the query runs on the current thread with the caller's
			// full channel list. With zero archives, the else branch starts no tasks and the
			// result is empty.
			if (archivesAndChannels.Count == 1) {
				GetIntervals(channelIds, tFrom, tTo, authInfo, archivesAndChannels.Keys.First(), syncObj, intervals);
			} else {
				var syncTasks = new List<Task>();

				foreach (var archive in archivesAndChannels.Keys) {
					var task = new Task(() => GetIntervals(archivesAndChannels[archive], tFrom, tTo, authInfo, archive, syncObj, intervals), TaskCreationOptions.LongRunning);
					task.Start();
					syncTasks.Add(task);
				}

				// Waits at most 60 s. Tasks still running after the timeout keep running and may
				// add to the list later.
				Task.WaitAll(syncTasks.ToArray(), 60000);
			}

			// The copy is taken under the lock so that late tasks cannot change the list while it
			// is being sorted.
			lock (syncObj) {
				var intervalsList = intervals.ToList();
				intervalsList.Sort();
				return intervalsList;
			}
		} catch (Exception ex) {
			ErrorLogger.LogException(ex, "Error when receiving archive intervals");
			return new List<ArchiveDateTimeInterval>();
		}
	}

	/// <summary>
	/// Errors are logged and swallowed here, so one failing archive does not discard the intervals
	/// from the others. Old archive servers contribute no intervals.
	/// </summary>
	private void GetIntervals(List<Guid> channelIds, DateTime tFrom, DateTime tTo, AuthInfo authInfo, ArchiveInfo archive, object syncObj, List<ArchiveDateTimeInterval> intervals) {
		try {
			var receivedIntervals = _serversStorage.IsOldArchiveServer(archive.ServerUrls, authInfo)
				? new List<ArchiveDateTimeInterval>()
				: GetArchiveProps(channelIds, tFrom, tTo, archive.ServerUrls, archive.ArchiveType, authInfo);

			lock (syncObj) {
				intervals.AddRange(receivedIntervals);
			}
		} catch (ServerConnectionException) {
			ErrorLogger.LogError("Network error when receiving fragments.");
		} catch (OutOfMemoryException ex) {
			ErrorLogger.LogException(ex, "An error occurred when receiving fragments.");
		} catch (Exception ex) {
			ErrorLogger.LogException(ex, "An error occurred when receiving fragments.");
		}
	}

	private static List<ArchiveDateTimeInterval> GetArchiveProps(List<Guid> channelIds, DateTime tFrom, DateTime tTo, ServerUrls serverUrls, ArchiveTypes archiveType, AuthInfo authInfo) {
		// Each server request has a 30 s timeout.
		var request = new ArchiveDateTimeIntervalsRequest(serverUrls, channelIds, tFrom, tTo, archiveType, authInfo) { TimeoutMs = 30000 };
		using (var response = new ArchiveConnection(request)) {
			// A result that is not a List<ArchiveDateTimeInterval> falls through to an empty list.
			var result = response.GetResult() as List<ArchiveDateTimeInterval>;

			if (result != null) {
				return result.ToList();
			}
		}

		return new List<ArchiveDateTimeInterval>();
	}
}
