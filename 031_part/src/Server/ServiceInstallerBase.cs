/// <summary>
/// The base ChannelIndexAdapter is built on: it takes the channel's index data and the service installer.
/// </summary>
internal abstract class ServiceInstallerBase
{
    protected ServiceInstallerBase(ChannelIndexData indexData, BrirarelServiceInstaller serviceInstaller)
    {
    }
}
