/*
 * Immutable pair of an hour count and its display text, both fixed at construction.
 */
namespace Configurator.TabAutomation.TabSchedule
{
	public class ExportTime
	{
		public ExportTime( int timeInHours, string timeDescription )
		{
			TimeInHours = timeInHours;
			TimeDescription = timeDescription;
		}

		public string TimeDescription { get; }
		public int TimeInHours { get; }
	}
}
