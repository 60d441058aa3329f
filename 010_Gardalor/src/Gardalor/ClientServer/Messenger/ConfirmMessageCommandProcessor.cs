/*
 * Client-side command that, when executed, passes its MessageId and ReceiverId to the execution
 * context to confirm that message in the messenger; HasResponse is true, yet ExecuteInternal
 * always returns null.
 */
using System;
using Gardalor.ClientServer.RemoteClientControl.Processors;

namespace Gardalor.ClientServer.Messenger
{
    [Serializable]
    [GardalorSerializable]
    public class ConfirmMessageCommandProcessor : ClientSideProcessor
    {
        public Guid MessageId { get; set; }

        public Guid ReceiverId { get; set; }

        public override bool HasResponse
        {
            get { return true; }
        }

        protected override object ExecuteInternal(ClientProcessorExecContext clientProcessorExecContext)
        {
            clientProcessorExecContext.ConfirmMessageInMessenger(MessageId, ReceiverId);
            return null;
        }
    }
}
