/*
 * Disposable connection that can be opened, report whether open, and try receiving.
 */
using System;

public interface IQueueConnection : IDisposable
{
    bool IsOpen { get; }
    bool TryReceive();
    void Open();
}
