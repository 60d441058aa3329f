using System;
using System.Collections.ObjectModel;
using Configurator.TabProfiles.Profiles;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabProfiles.GridsAutoSwitching
{
    /// <summary>
    /// One step of a tour: the layout shown, picked from the available layouts, and the menu that
    /// moves or removes the step.
    /// </summary>
    internal class OneGridInSequenceVm : BaseViewModel
    {
        public OneGridInSequenceVm(ReadOnlyObservableCollection<GridProfileVm> availableProfileGrids, GridProfileVm selectedGridItem)
        {
            AvailableProfileGrids = availableProfileGrids;
            NotifyPropertySet(() => SelectedGridItem, selectedGridItem);

            ContextMenuItems = new ObservableCollection<ContextMenuItem>();
            AddMenuItem(Localization.Strings.Configurator.MapsConfigEditor.Delete, ContextMenuAction.Remove);
            AddMenuItem(Localization.Strings.Configurator.ProfilesEditor.MoveUp, ContextMenuAction.MoveUp);
            AddMenuItem(Localization.Strings.Configurator.ProfilesEditor.MoveDown, ContextMenuAction.MoveDown);
        }

        /// <summary>Raised when a menu item of the step is run.</summary>
        public event Action<ContextMenuAction> ItemCommandExecuted;

        /// <summary>Raised when another layout is picked for the step.</summary>
        public event Action<OneGridInSequenceVm, GridProfileVm> ItemSecMapChanged;

        public ReadOnlyObservableCollection<GridProfileVm> AvailableProfileGrids { get; }

        public ObservableCollection<ContextMenuItem> ContextMenuItems { get; }

        public GridProfileVm SelectedGridItem
        {
            get { return NotifyPropertyGet(() => SelectedGridItem); }
            set
            {
                NotifyPropertySet(() => SelectedGridItem, value);
                if (value != null)
                {
                    ItemSecMapChanged?.Invoke(this, value);
                }
            }
        }

        private void AddMenuItem(string header, ContextMenuAction action)
        {
            var item = ContextMenuItem.CreateContextMenuItem(header, action, true);
            item.ActionExecuted += menuAction => ItemCommandExecuted?.Invoke(menuAction);
            ContextMenuItems.Add(item);
        }
    }
}
