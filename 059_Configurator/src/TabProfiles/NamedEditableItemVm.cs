using GUISDK.Helpers;

namespace Configurator.TabProfiles
{
    /// <summary>
    /// A named entry of the profiles list (a layout or a tour) whose name the user edits in place.
    /// </summary>
    internal abstract class NamedEditableItemVm : BaseViewModel
    {
        protected NamedEditableItemVm(string name)
        {
            Name = name;
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set
            {
                NotifyPropertySet(() => Name, value);
                NotifyNameChanged(value);
            }
        }

        /// <summary>True while the name is being edited.</summary>
        public bool IsInEditMode
        {
            get { return NotifyPropertyGet(() => IsInEditMode); }
            set { NotifyPropertySet(() => IsInEditMode, value); }
        }

        /// <summary>Writes a new name through to the edited config object.</summary>
        protected abstract void NotifyNameChanged(string newName);
    }
}
