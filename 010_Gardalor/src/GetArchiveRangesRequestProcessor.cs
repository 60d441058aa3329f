/*
 * Answers "getarchiveranges" with the recorded periods of one camera as Unix-second ranges. The
 * base class routing forwards requests for cameras bound to another server. ProcessLocally runs
 * only on the owning server: it reads the camera's archive fragments, merges them and converts
 * each merged fragment into one range.
 */
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config.ConfigProviding;
using Gardalor.ConfigProviding;
using Gardalor.Util;
using System;
using System.Linq;
using System.Net;
using Gardalor.Util.TaskUtility;
using Gardalor.Config;

[RawRequestProcessorRegInfo(
	RequestName = "getarchiveranges",
	RequestProcessorType = typeof(GetArchiveRangesRequestProcessor),
	NeedAuth = false)]
internal class GetArchiveRangesRequestProcessor : DortevikRequestProcessorBase
{
	public GetArchiveRangesRequestProcessor(Gardalor.Config.ConfigProviding.IServerSettingsCache serverSettingsCache, Gardalor.Config.ILicenseParametersReader licenseParametersReader, Gardalor.Config.ISingleServerConfigReader singleServerConfigReader, Gardalor.ConfigProviding.IServersConfigReader multiServersCommonConfigReader)
		: base(serverSettingsCache, licenseParametersReader, singleServerConfigReader, multiServersCommonConfigReader)
	{
	}
	protected override void ProcessLocally()
	{
		Guid cameraId = ParseCameraId();

		var response = GetRecordingRanges(cameraId);

		SendResponse(response, HttpStatusCode.OK);
	}

	private static CameraRecordingRanges GetRecordingRanges(Guid cameraId)
	{
		// The window from DateTime.MinValue to the current UTC time covers the whole archive. One
		// range is emitted per merged fragment, not per stored fragment.
		var fragments = VideoFragmentUtils.MergeFragments(ArchiveService.GetFragments(cameraId, DateTime.MinValue, DateTime.UtcNow).ToList());

		var response = new CameraRecordingRanges
        {
            ChannelId = cameraId
        };

		foreach (var fragment in fragments)
		{
			// Both ends are whole Unix seconds.
			long begUnixSeconds = fragment.begLink.timestmp.ToUnixTimeSeconds();
			long endUnixSeconds = fragment.endLink.timestmp.ToUnixTimeSeconds();

			var range = new TimeRange 
            {
                From = begUnixSeconds,
                To = endUnixSeconds
			};

			// Ranges follow the order of the merged fragments, and an empty archive yields a
			// response with no ranges.
			response.Ranges.Add(range);
		}

		return response;
	}
}
