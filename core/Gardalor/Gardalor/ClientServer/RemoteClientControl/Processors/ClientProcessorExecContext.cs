using System;
using Gardalor.ClientServer.Messenger;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>
    /// What a client program offers the commands it executes: its messenger. The client program
    /// hands in its own.
    /// </summary>
    public abstract class ClientProcessorExecContext
    {
        public abstract void AddNewMessageToMessenger(Message message);

        public abstract void ConfirmMessageInMessenger(Guid messageId, Guid receiverId);
    }
}
