/*
 * Asynchronously sends monitoring structure and values to a given URL.
 */
using Gardalor.Config;
using Gardalor.Monitoring;
using System.Threading.Tasks;

internal interface IMonitoringSender
{
	Task SendMonitoringInfoAsync(MonitoringStructureInfo monitoringStructureInfo, MonitoringInfo monitoringInfo, string urlToSend);
}
