/*
 * Sends a ping with a timeout and an optional payload; a factory hands out senders.
 */
namespace Configurator.Diagnostic.StatisticCollector
{
    interface IPingSender
    {
        PingReply Send(int timeout);

        PingReply Send(int timeout, byte[] buffer);
    }

    interface IPingSenderFactory
    {
        IPingSender GetPingSender();
    }
}
