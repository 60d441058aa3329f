using System;
using Gardalor.ClientServer.RemoteClientControl;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>
    /// The base of the commands executed on a client program; HasResponse tells whether the sender
    /// waits for the result. The server does not run such a command: it hands it to the client connected
    /// with the monitor MonitorId (on whatever server the client is connected to), also when it comes as
    /// an outside command with a monitorid argument.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ClientSideProcessor : ExternalCommandProcessor, IClientSideProcessor
    {
        public Guid MonitorId { get; set; }

        public override bool ExecuteOnTargetServer
        {
            get { return false; }
        }

        public virtual bool HasResponse
        {
            get { return false; }
        }

        protected override void ReadArguments()
        {
            string monitorId;
            Guid id;
            if (Arguments.TryGetValue("monitorid", out monitorId) && Guid.TryParse(monitorId, out id))
            {
                MonitorId = id;
            }
        }

        public override bool ValidateArguments()
        {
            return MonitorId != Guid.Empty;
        }

        /// <summary>A client-side command does not run on the server.</summary>
        public override object Execute(CommandProcessorExecContext context)
        {
            throw new InvalidOperationException("A client-side command runs on the client");
        }

        public object Execute(ClientProcessorExecContext clientProcessorExecContext)
        {
            return ExecuteInternal(clientProcessorExecContext);
        }

        /// <summary>What the client program does with the command; a command whose work the client's context doesn't offer does nothing there.</summary>
        protected virtual object ExecuteInternal(ClientProcessorExecContext clientProcessorExecContext)
        {
            return null;
        }
    }
}
