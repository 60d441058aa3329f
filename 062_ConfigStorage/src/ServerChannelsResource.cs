/*
 * Lists brief descriptions of the channels belonging to one server; only the server-level GET is
 * answered.
 */
using System;
using System.Linq;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

internal class ServerChannelsResource : RestResourceBase
{
	public ServerChannelsResource(Guid serverId, Guid channelId, ChannelBriefMapper restSecChannelDescriptionDataProvider)
	{
		this._serverId = serverId;
		this._channelId = channelId;
		this._restSecChannelDescriptionDataProvider = restSecChannelDescriptionDataProvider;
	}

	public override object Get(CommonConfig config)
	{
		// The URL must name an existing server and no channel, and every other combination is
		// reported as not found. Example: a request with both a server and a channel set gives not
		// found.
		if (this._serverId == Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		if (!config.HasServer(this._serverId))
		{
			throw new RestNotFoundException();
		}
		if (this._channelId != Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		// Builds one description per channel returned by GetServerChannels, using the mapper.
		return (from secChannel in config.GetServerChannels(this._serverId)
		select this._restSecChannelDescriptionDataProvider.ToRestChannelDescription(config, secChannel.Id)).ToList<RestChannelDescription>();
	}

	private readonly Guid _serverId;

	private readonly Guid _channelId;

	private readonly ChannelBriefMapper _restSecChannelDescriptionDataProvider;
}
