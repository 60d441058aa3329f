using System.Net.NetworkInformation;

namespace Configurator.Diagnostic.StatisticCollector
{
    /// <summary>The answer to one ping: whether the device answered and how fast.</summary>
    internal class PingReply
    {
        public PingReply(IPStatus status, long roundtripTime)
        {
            Status = status;
            RoundtripTime = roundtripTime;
        }

        public IPStatus Status { get; }

        /// <summary>Milliseconds from the request to the answer.</summary>
        public long RoundtripTime { get; }
    }
}
