/*
 * Converts the original fragments held in ArchiveIntervalsStorage into VideoFragment objects for
 * the requested source. Each fragment's begin and end times become FrameLinks on srcId.
 */
using System;
using System.Collections.Generic;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.NewArchive;

class FragmentsReceiver : IFragmentsReceiver {
	private readonly ArchiveIntervalsStorage _intervalsStorage;

	public FragmentsReceiver(ArchiveIntervalsStorage intervalsStorage) {
		_intervalsStorage = intervalsStorage;
	}

	public List<VideoFragment> GetOriginalFragments(Guid srcId, DateTime fromTime, DateTime toTime, int maxObjectsNum, AuthInfo authInfo) {
		var resultFragments = new List<VideoFragment>();
		var fragments = _intervalsStorage.GetOriginalFragments();

		foreach (ArchiveTimeRange fragment in fragments) {
			// Each fragment gets a new random Guid, so ids differ between calls for the same
			// fragment.
			resultFragments.Add(new VideoFragment(Guid.NewGuid(), new FrameLink(srcId, fragment.GetBeginTime(), null), new FrameLink(srcId, fragment.GetEndTime(), null), FragmentTypes.Default));
		}

		return resultFragments;
	}
}
