internal class ChannelDataSourceProvider : IChannelDataSourceProvider
{
}
