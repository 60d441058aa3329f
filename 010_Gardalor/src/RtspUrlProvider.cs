/*
 * Builds RTSP URLs for configured channels after checking that the channel exists and is enabled.
 */
using System;
using System.Linq;
using System.Net.Http.Headers;
using Gardalor;
using Gardalor.Config;

internal class RtspUrlProvider : IService
{
	private readonly IChannelsConfigReader _channelsConfigReader;
	public RtspUrlProvider(IChannelsConfigReader channelsConfigReader)
	{
		this._channelsConfigReader = channelsConfigReader;
	}
	public string BuildRtspUrl(string host, string port, Guid channelId, bool archiveMode)
	{
		if (!this.IsChannelAvailable(channelId))
		{
			throw new RequestProcessorFailedException(string.Format("The channel '{0}' doesn't exist or is disabled.", channelId));
		}
		string channelIdText = channelId.ToString().ToLower();
		string url = string.Concat(new object[]
		{
			"rtsp://",
			host,
			":",
			port,
			"/rtsp?channelid=",
			channelIdText
		});
		if (archiveMode)
		{
			url += "&mode=archive";
		}
		return url;
	}
	private bool IsChannelAvailable(Guid channelId)
	{
		SecChannel channel = this._channelsConfigReader.SecChannels.FirstOrDefault((SecChannel c2) => c2.Id == channelId);
		// A missing channel and a disabled one both count as unavailable.
		return channel != null && !channel.IsDisabled;
	}
}
