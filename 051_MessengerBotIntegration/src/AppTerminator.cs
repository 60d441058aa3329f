using System;
using System.Collections.Generic;
using Gardalor;

/// <summary>Tells the integration's services that the server stops (with exit code 0), so they close their links first.</summary>
internal class AppTerminator : IService, IStartable
{
    private readonly List<Action<int>> _handlers = new List<Action<int>>();

    public void AddMessageHandlerAsync(Action<int> handler)
    {
        lock (_handlers)
        {
            _handlers.Add(handler);
        }
    }

    public void Start()
    {
    }

    public void Stop()
    {
        Action<int>[] handlers;
        lock (_handlers)
        {
            handlers = _handlers.ToArray();
        }
        foreach (Action<int> handler in handlers)
        {
            handler(0);
        }
    }
}
