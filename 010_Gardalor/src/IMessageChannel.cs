/*
 * A disposable text message channel with synchronous receive and send and a connection flag.
 */
using System;

internal interface IMessageChannel : IDisposable {
    bool IsConnected { get; }
    string ReceiveMessage();
    void SendMessage(string text);
}
