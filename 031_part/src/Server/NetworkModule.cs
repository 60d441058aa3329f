/// <summary>
/// The server's module for the network: the server's parts bring no registrations of their own here; their
/// services and request processors are found by ServerCoreModule and ProtocolModule.
/// </summary>
public class NetworkModule : ModuleBase
{
}
