using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.RealTimeFrameProviding;

/// <summary>The events the server raises (its CoreEventsDistributor), handed on while listening.</summary>
internal class CoreEventSource : IService, IRealTimeEventSource
{
    private readonly CoreEventsDistributor _coreEventsDistributor;
    private bool _listening;

    public CoreEventSource(CoreEventsDistributor coreEventsDistributor)
    {
        _coreEventsDistributor = coreEventsDistributor;
    }

    public event Action<CoreEvent> EventReceived;

    public void StartListening()
    {
        lock (this)
        {
            if (!_listening)
            {
                _coreEventsDistributor.CoreEventDistributed += OnCoreEvent;
                _listening = true;
            }
        }
    }

    public void StopListening()
    {
        lock (this)
        {
            _coreEventsDistributor.CoreEventDistributed -= OnCoreEvent;
            _listening = false;
        }
    }

    private void OnCoreEvent(CoreEvent coreEvent)
    {
        EventReceived?.Invoke(coreEvent);
    }
}
