using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;

/// <summary>
/// A request the config storage answers with one object. On the server that holds the storage the
/// processor's GetData answers it from the storage (ConfigStorageReader); any other server hands the
/// request on to the storage's server and answers with what that server answered (StorageRedirect).
/// </summary>
internal abstract class RedirectStreamedRequestProcessor<TRequest, TResult> : StreamedRequestProcessor<TRequest, TResult>
    where TRequest : Request
{
    private readonly IStorageProvider _storageProvider;
    private readonly DataQueue<TResult> _queue = new DataQueue<TResult>(1, false, false);
    private bool _workDone;

    protected RedirectStreamedRequestProcessor(IStorageProvider storageProvider, IConfigProvider configStorageReader)
    {
        _storageProvider = storageProvider;
        ConfigStorageReader = configStorageReader;
        queueReader = _queue;
    }

    protected IConfigProvider ConfigStorageReader { get; }

    protected abstract TResult GetData(TRequest request);

    protected override bool _WorkDone
    {
        get { return _workDone; }
    }

    protected override void _Initialize(TRequest request)
    {
    }

    protected override void _PrepareDataForSending(TRequest request)
    {
        _queue.Enqueue(_storageProvider.IsStorageAvailable() ? GetData(request) : (TResult)StorageRedirect.HandOn(_storageProvider, request));
        _workDone = true;
    }

    protected override void _Release()
    {
    }
}
