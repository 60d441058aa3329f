using System;
using Gardalor.RealTimeFrameProviding;

/// <summary>A remote archive that plays a channel's frames from a time on.</summary>
internal interface IFrameSource
{
    event Action<RawFrameWrapper> NewFrame;

    void OnError(Action onError);

    void OnDisconnect(Action onDisconnect);

    void RequestFrom(DateTime time);

    void Stop();
}
