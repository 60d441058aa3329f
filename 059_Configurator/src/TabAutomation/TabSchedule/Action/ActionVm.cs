/*
 * Read-only display wrapper for a scheduled action. The name is passed in and the description is
 * copied from the IAction once at construction. Later changes to the action are not reflected.
 * IndexActionInCollection is a bindable slot that this class never sets.
 */
using Gardalor.Action_;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabSchedule.Action
{
    internal class ActionVm : BaseViewModel
    {
        public ActionVm(IAction action, string name)
        {
            Name = name;
            Description = action.Description;
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public string Description
        {
            get { return NotifyPropertyGet(() => Description); }
            set { NotifyPropertySet(() => Description, value); }
        }

        public int IndexActionInCollection
        {
            get { return NotifyPropertyGet(() => IndexActionInCollection); }
            set { NotifyPropertySet(() => IndexActionInCollection, value); }
        }
    }
}
