/*
 * Outcome of sending a packet to one server, with the error if it failed.
 */
using System;

namespace Configurator.ServerUpdate
{
    internal class SendPacketToServerResult
    {
        /// <summary>
        /// Success depends only on Exception, so a cancelled send with no exception still reports
        /// IsSuccess as true.
        /// </summary>
        public bool IsSuccess => Exception == null;
        public Exception Exception { get; }
        public Guid TargetServerId { get; }
        public bool Cancelled { get; }

        public SendPacketToServerResult(Guid targetServerId, bool cancelled, Exception exception = null)
        {
            TargetServerId = targetServerId;
            Cancelled = cancelled;
            Exception = exception;
        }
    }
}
