/*
 * Builds a status list for every enabled configured channel. It asks CameraStatisticsProvider for
 * each channel's connection state and reduces that state to either Working or SignalLost.
 */
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.ClientServer.DortevikHttpApi;
using Gardalor.RealTimeFrameProviding;

internal class ChannelStatusProvider
{
	private readonly IRtChannelsProvider _rtChannelsProvider;
	private readonly List<SecChannel> _secChannels;
	public ChannelStatusProvider(IRtChannelsProvider rtChannelsProvider, List<SecChannel> secChannels)
	{
		this._rtChannelsProvider = rtChannelsProvider;
		this._secChannels = secChannels;
	}
	public IEnumerable<ChannelStatusDto> GetChannelStatuses()
	{
		List<ChannelStatusDto> result = new List<ChannelStatusDto>();
		// Only enabled channels are counted, so the indices stay consecutive: with A enabled, B
		// disabled and C enabled, A gets 0 and C gets 1.
		int index = 0;
		foreach (var channel in this._secChannels.Where((SecChannel c) => !c.IsDisabled))
		{
			var connectionStatus = CameraStatisticsProvider.GetCameraStatistic(channel, null, this._rtChannelsProvider).ConnectionStatus;
			// Connected and Streaming both count as Working, and every other connection state
			// becomes SignalLost.
			var status = ((connectionStatus == Gardalor.Monitoring.CameraStatus.Connected || connectionStatus == Gardalor.Monitoring.CameraStatus.Streaming) ? ChannelStatus.Working : ChannelStatus.SignalLost);
			ChannelStatusDto dto = new ChannelStatusDto
			{
				ChannelId = channel.Id,
				ChannelIndex = index,
				Status = status
			};
			result.Add(dto);
			index++;
		}
		return result;
	}
}
