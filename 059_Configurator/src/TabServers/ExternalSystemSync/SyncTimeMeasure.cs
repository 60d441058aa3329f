/*
 * Lists three time units, Minute, Hour and Day, numbered 0 to 2.
 */
namespace Configurator.TabServers.ExternalSystemSync
{
	internal enum SyncTimeMeasure
	{
		Minute,
		Hour,
		Day
	}
}
