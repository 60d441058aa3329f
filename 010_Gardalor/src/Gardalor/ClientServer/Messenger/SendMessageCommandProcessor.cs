/*
 * Client-side command that, when executed, hands its Message to the execution context to be added
 * to the messenger; HasResponse is true while ExecuteInternal returns null.
 */
using System;
using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace Gardalor.ClientServer.Messenger
{
    [Serializable]
    [GardalorSerializable]
    public class SendMessageCommandProcessor : ClientSideProcessor
    {
        public Message Message { get; set; }

        public override bool HasResponse
        {
            get { return true; }
        }

        protected override object ExecuteInternal(ClientProcessorExecContext clientProcessorExecContext)
        {
            clientProcessorExecContext.AddNewMessageToMessenger(this.Message);
            return null;
        }
    }
}
