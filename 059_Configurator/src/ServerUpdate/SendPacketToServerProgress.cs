/*
 * Reports how far sending a packet to one server has progressed.
 */
using System;

namespace Configurator.ServerUpdate
{
    internal class SendPacketToServerProgress
    {
        public Guid TargetServerId { get; }
        public int Progress { get; }

        public SendPacketToServerProgress(Guid targetServerId, int progress)
        {
            TargetServerId = targetServerId;
            Progress = progress;
        }
    }
}
