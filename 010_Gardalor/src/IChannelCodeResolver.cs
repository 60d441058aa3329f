/// <summary>
/// Maps a channel identity to a 32-bit key and a 16-bit short id.
/// </summary>
interface IChannelCodeResolver
{
	uint GetChannelKey(ChannelIdentity channel);
	ushort GetChannelShortId(ChannelIdentity channel);
}
