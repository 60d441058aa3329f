/*
 * Asynchronously pushes monitoring data built from a config, reporting success as a bool.
 */
using Gardalor.Config;
using System.Threading.Tasks;

internal interface IMonitoringPusher
{
	Task<bool> TryPushMonitoringInfoAsync(CommonConfig commonConfig);
}
