using System;
using System.Reflection;

namespace Gardalor.Action_
{
    /// <summary>A kind of action a server can run (an IAction class), as scenarios and scheduled tasks list it.</summary>
    public class ActionDescription
    {
        public ActionDescription(Type actionType)
        {
            ActionType = actionType;
            var localizedName = actionType.GetCustomAttribute<ActionGUILocalizedNameAttribute>();
            Name = localizedName == null ? actionType.Name : Localization.LocalizationManager.Instance.Translate(localizedName.Key);
            // A report is built over a period, so only a scheduled task runs it.
            IsUsedInScenarios = !typeof(ReportAction).IsAssignableFrom(actionType);
        }

        public Type ActionType { get; }

        /// <summary>The action's name on screen.</summary>
        public string Name { get; }

        /// <summary>A scenario may run the action.</summary>
        public bool IsUsedInScenarios { get; }

        /// <summary>The action needs the event that started it, so a scheduled task can't run it.</summary>
        public bool NeedsEventArgument { get; }
    }
}
