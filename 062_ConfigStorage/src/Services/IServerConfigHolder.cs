/// <summary>Holds the server's config provider once the server's start made it.</summary>
internal interface IServerConfigHolder
{
    IServerConfigProvider GetConfigProvider();
}
