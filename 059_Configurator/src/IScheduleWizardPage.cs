/*
 * Contract for one schedule wizard page: set up by Initialize, results written out by Apply.
 */
using Gardalor.Config;
using Gardalor.Schedule;
using Gardalor.Action_;

namespace Configurator
{
    public interface IScheduleWizardPage
    {
        void Initialize(ScheduleWizard parent, SecChannel chDef,
            IActionHost actionHost, ScheduledTask initTask);

        void Apply(ref ScheduledTask outTask);
    }
}
