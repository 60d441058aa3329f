/*
 * Task repeat period, from once through months down to seconds.
 */
namespace Configurator.TabAutomation.TabSchedule
{
    internal enum RepeatInterval
    {
        Once,
        ByMonths,
        ByWeeks,
        ByDays,
        ByHours,
        ByMinutes,
        BySeconds
    }
}
