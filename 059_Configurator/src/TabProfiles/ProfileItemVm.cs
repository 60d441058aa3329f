/*
 * Wraps one list entry's content view model together with a selectable flag and a context menu;
 * every property reads and writes through BaseViewModel's NotifyPropertyGet and NotifyPropertySet.
 */
using GUISDK.Helpers;

namespace Configurator.TabProfiles
{
    internal class ProfileItemVm : BaseViewModel
    {
        public ProfileItemVm(NamedEditableItemVm itemContentVm)
        {
            ItemContentVm = itemContentVm;
        }

        /// <summary>
        ///     Видимое содержимое <see cref="ProfileItem" />
        /// </summary>
        public NamedEditableItemVm ItemContentVm
        {
            get { return NotifyPropertyGet(() => ItemContentVm); }
            set { NotifyPropertySet(() => ItemContentVm, value); }
        }

        /// <summary>
        ///     Признак, что <see cref="ProfileItemVm" /> сейчас может быть выбран.
        /// </summary>
        public bool IsEnabled
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            set { NotifyPropertySet(() => IsEnabled, value); }
        }

        /// <summary>
        ///     Контекстное меню для <see cref="ProfileItemVm" />
        /// </summary>
        public ProfileItemContextMenuVm ProfileItemContextMenuVm
        {
            get { return NotifyPropertyGet(() => ProfileItemContextMenuVm); }
            set { NotifyPropertySet(() => ProfileItemContextMenuVm, value); }
        }

        /// <summary>
        /// Puts the content into edit mode; ProfileItemSelectorVm calls it on the selected item for
        /// Rename. It throws a NullReferenceException when ItemContentVm is null.
        /// </summary>
        public void Edit()
        {
            ItemContentVm.IsInEditMode = true;
        }
    }
}
