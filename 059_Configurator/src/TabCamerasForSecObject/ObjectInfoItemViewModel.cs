/*
 * Bindable name and count pair for one row of object information. Both values are stored through
 * the base class's NotifyPropertyGet and NotifyPropertySet helpers.
 */
using GUISDK.Helpers;

namespace Configurator.TabCamerasForSecObject
{
    class ObjectInfoItemViewModel : BaseViewModel
    {
        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public int Count
        {
            get { return NotifyPropertyGet(() => Count); }
            set { NotifyPropertySet(() => Count, value); }
        }
    }
}
