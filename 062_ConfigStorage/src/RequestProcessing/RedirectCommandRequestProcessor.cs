using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

/// <summary>
/// A command to the config storage. On the server that holds the storage the processor's ExecuteCommand
/// carries it out on the storage (ConfigStorageWriter); any other server hands it on to the storage's
/// server, and a refusal or failure there is thrown here.
/// </summary>
internal abstract class RedirectCommandRequestProcessor<TRequest> : RequestProcessor<TRequest>
    where TRequest : Request
{
    private readonly IStorageProvider _storageProvider;

    protected RedirectCommandRequestProcessor(IStorageProvider storageProvider, IConfigWriter configStorageWriter)
    {
        _storageProvider = storageProvider;
        ConfigStorageWriter = configStorageWriter;
    }

    protected IConfigWriter ConfigStorageWriter { get; }

    protected abstract void ExecuteCommand(TRequest request);

    protected override void ProcessRequestInternal(TRequest request)
    {
        if (_storageProvider.IsStorageAvailable())
        {
            ExecuteCommand(request);
        }
        else
        {
            StorageRedirect.HandOn(_storageProvider, request);
        }
    }
}
