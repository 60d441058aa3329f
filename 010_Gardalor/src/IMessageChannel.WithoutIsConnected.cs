/*
 * Disposable two-way text channel: receive a string message, send one.
 */
using System;

internal interface IMessageChannel : IDisposable
{
    string ReceiveMessage();
    
    void SendMessage(string text);
}
