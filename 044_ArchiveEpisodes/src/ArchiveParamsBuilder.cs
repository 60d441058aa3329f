/*
 * Derives per-fragment settings from a template ArchiveFramesReceiverParams. It builds new
 * receiver params for a fragment and a time, clamps times into a fragment's bounds, and re-tags
 * frames with the template's channel id.
 */
using System;
using Gardalor.Archiving;
using Gardalor.NewArchive;
using Gardalor.RealTimeFrameProviding;

internal class ArchiveParamsBuilder {
	private readonly ArchiveFramesReceiverParams _receiverParams;

	public ArchiveParamsBuilder(ArchiveFramesReceiverParams receiverParams) {
		_receiverParams = receiverParams;
	}

	// ReSharper disable once AssignNullToNotNullAttribute
	public ArchiveFramesReceiverParams CreateReceiverParams(ArchiveTimeRange fragment, DateTime argTime) {
		// Begin and end are the same instant, argTime, with an empty source Guid.
		var beginTime = new FrameLink(Guid.Empty, argTime, null);
		var endTime = new FrameLink(Guid.Empty, argTime, null);
		SearchTypes searchType;

		// The search type depends on where argTime lies: equal to the fragment start gives
		// RequestIntervalLeft, equal to the end gives RequestIntervalRight, and anything else
		// gives Nearest. If start equals end, Left wins.
		if (argTime == fragment.GetBeginTime()) {
			searchType = SearchTypes.RequestIntervalLeft;
		} else if (argTime == fragment.GetEndTime()) {
			searchType = SearchTypes.RequestIntervalRight;
		} else {
			searchType = SearchTypes.Nearest;
		}
		// Only the fragment id, begin/end links and search type come from the arguments. Every
		// other setting is copied from the template.
		return new ArchiveFramesReceiverParams(_receiverParams.GroupId, fragment.GetFragmentId(), beginTime, endTime, _receiverParams.SessionId, _receiverParams.IsForward, _receiverParams.Speed, _receiverParams.CanSkipFrames, _receiverParams.ForceOnlyI, _receiverParams.ForceOnlyIfromDb, _receiverParams.OneVideoFrameOnly, searchType, _receiverParams.DisableOldArchive);
	}

	/// <summary>
	/// Example: for range 10:00–10:05, 09:58 becomes 10:00, 10:07 becomes 10:05, and 10:02 is
	/// returned unchanged.
	/// </summary>
	public DateTime ClampToRange(ArchiveTimeRange fragment, DateTime timeToCorrect) {
		if (timeToCorrect < fragment.GetBeginTime()) {
			return fragment.GetBeginTime();
		}

		if (timeToCorrect > fragment.GetEndTime()) {
			return fragment.GetEndTime();
		}

		return timeToCorrect;
	}

	/// <summary>
	/// Set up the correct channel_Id.
	/// </summary>
	public FrameWithRequestId AssignChannelId(FrameWithRequestId frameWithReqIdEx) {
		if (frameWithReqIdEx == null) {
			throw new ArgumentNullException("frameWithReqIdEx");
		}

		// The changes below are made on the CloneFrame result, and that result is what gets
		// returned.
		var frameCopy = frameWithReqIdEx.CloneFrame();

		if (frameCopy.FrameDrawingTag != null) {
			frameCopy.FrameDrawingTag.srcid = _receiverParams.ChannelId;
		}

		if (frameCopy.frame != null) {
			// Wraps the same FrameWithDepends in a new FrameRef that carries the template's
			// channel id.
			var frame = new FrameRef(frameCopy.frame.FrameWithDepends, _receiverParams.ChannelId);
			frameCopy.frame = frame;
		}

		return frameCopy;
	}
}
