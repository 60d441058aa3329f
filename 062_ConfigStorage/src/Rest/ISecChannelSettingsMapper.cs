using Gardalor.Config;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;

/// <summary>Applies the camera connection settings a REST request gives to a channel.</summary>
internal interface ISecChannelSettingsMapper
{
    void ModifySecChannel(SecChannel secChannel, RestConnectionSettings setings);
}
