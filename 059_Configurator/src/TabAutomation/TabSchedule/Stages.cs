/*
 * Schedule wizard stages in declaration order, with TaskNameAndDesc as the default value.
 */
using System.Resources;
using Localization;

namespace Configurator.TabAutomation.TabSchedule
{
    public enum Stages
    {
        TaskNameAndDesc,
        TaskTrigger,
        TaskActions,
        Reports,
        Tree
    }
}
