/// <summary>
/// The server's module for the archive storage: the server's parts bring no registrations of their own here; their
/// services and request processors are found by ServerCoreModule and ProtocolModule.
/// </summary>
public class StorageModule : ModuleBase
{
}
