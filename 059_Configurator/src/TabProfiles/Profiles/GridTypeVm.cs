/*
 * Wraps a GridTypes value and raises GridTypeChanging before storing a new value and
 * GridTypeChanged after, so listeners can act on both the old and the new state.
 */
using System;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabProfiles.Profiles
{
    internal class GridTypeVm : BaseViewModel
    {
        public event Action GridTypeChanged;
        public event Action GridTypeChanging;

        public GridTypeVm(GridTypes gridType)
        {
            // No handler can be attached yet inside the constructor, so this assignment raises no
            // listener calls.
            GridType = gridType;
        }

        public GridTypes GridType
        {
            get => NotifyPropertyGet(() => GridType);
            set
            {
                GridTypeChanging?.Invoke();
                NotifyPropertySet(() => GridType, value);
                GridTypeChanged?.Invoke();
            }
        }
    }
}
