/*
 * Serialized to JSON with the keys "id", "channel" and "status". The status enum is written as its
 * member name rather than its number. The properties only pass values through to their private
 * fields.
 */
using System;
using Gardalor.ClientServer.DortevikHttpApi;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

internal class ChannelStatusDto
{
	private Guid _channelId;
	private int _channelIndex;
	private ChannelStatus _status;
	[JsonProperty(PropertyName = "id")]
	public Guid ChannelId
	{
		get
		{
			return this._channelId;
		}
		set
		{
			this._channelId = value;
		}
	}
	[JsonProperty(PropertyName = "channel")]
	public int ChannelIndex
	{
		get
		{
			return this._channelIndex;
		}
		set
		{
			this._channelIndex = value;
		}
	}
	[JsonConverter(typeof(StringEnumConverter)), JsonProperty(PropertyName = "status")]
	public ChannelStatus Status
	{
		get
		{
			return this._status;
		}
		set
		{
			this._status = value;
		}
	}
}
