/*
 * Channel lookup and access checks. It finds channel descriptions by id, by index or by RTSP
 * parameters, and authenticates users by login and password. It also decides whether a channel is
 * forbidden (live or archive) or available, and gives the video format per stream type, the RTSP
 * port, the MJPEG permission and the multi-server config.
 */
using System;
using Gardalor;
using Gardalor.Config;

internal interface IChannelAccessService
{
	IChannelDescription GetChannelDescription(Guid channelId);
	IChannelDescription GetChannelDescription(int channelIndex);
	User TryGetAuthorizedUser(string login, string password);
	bool IsChannelForbidden(User user, Guid channelId, bool isArchiveMode);
	VideoStreamFormats GetChannelVideoStreamFormat(IChannelDescription channelDescription, StreamTypes streamType);
	bool TryGetChannelDescription(RtspConnectionParameters parameters, out IChannelDescription channelDescription);
	bool IsChannelAvailable(int channelIndex);
	bool IsChannelAvailable(Guid channelId);
	ServersConfig GetMultiServersConfig();
	int RtspPort { get; }
	bool IsMjpegAllowed { get; }
}
