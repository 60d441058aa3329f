/*
 * Statistics readiness states numbered from one, so a default of zero matches neither member.
 */
namespace Gardalor.ClientServer.Dto
{
    public enum StreamsStatisticsStatus
    {
        Waiting = 1,
        Ready = 2
    }
}
