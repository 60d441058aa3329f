using System;
using System.Net.NetworkInformation;

namespace Configurator.Diagnostic.StatisticCollector
{
    /// <summary>Pings a device's host over the network.</summary>
    internal class PingSender : IPingSender
    {
        private readonly string _host;

        public PingSender(string host)
        {
            _host = host;
        }

        public PingReply Send(int timeout)
        {
            return Send(timeout, new byte[32]);
        }

        public PingReply Send(int timeout, byte[] buffer)
        {
            try
            {
                using (var ping = new Ping())
                {
                    System.Net.NetworkInformation.PingReply reply = ping.Send(_host, timeout, buffer);
                    return new PingReply(reply.Status, reply.RoundtripTime);
                }
            }
            catch (Exception)
            {
                // An unknown host or a network without ICMP counts as no answer.
                return new PingReply(IPStatus.Unknown, 0);
            }
        }
    }
}
