using System;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>
    /// A command for a desktop client: the server does not run it, it hands it to the client connected
    /// with the monitor MonitorId (on whatever server the client is connected to).
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ClientSideProcessor : ExternalCommandProcessor, IClientSideProcessor
    {
        public Guid MonitorId { get; set; }

        public override bool ExecuteOnTargetServer
        {
            get { return false; }
        }

        /// <summary>The client answers the command with a result.</summary>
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
    }
}
