using System;
using Gardalor.ClientServer.RemoteClientControl;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>
    /// The base of the commands executed on a client program; HasResponse tells whether the sender
    /// waits for the result.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ClientSideProcessor : IClientSideProcessor
    {
        public virtual bool HasResponse
        {
            get { return false; }
        }

        public object Execute(ClientProcessorExecContext clientProcessorExecContext)
        {
            return ExecuteInternal(clientProcessorExecContext);
        }

        protected abstract object ExecuteInternal(ClientProcessorExecContext clientProcessorExecContext);
    }
}
