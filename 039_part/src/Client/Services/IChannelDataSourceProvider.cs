/// <summary>Gives the channels' live data to the client's views.</summary>
internal interface IChannelDataSourceProvider
{
}
