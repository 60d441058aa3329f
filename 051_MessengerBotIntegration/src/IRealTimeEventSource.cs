/*
 * Contract for a source that raises CoreEvent events and can start and stop listening.
 */
using Gardalor;
using Gardalor.RealTimeFrameProviding;
using System;

internal interface IRealTimeEventSource : IService
{
    event Action<CoreEvent> EventReceived;
    void StopListening();
    void StartListening();
}
