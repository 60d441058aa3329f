using GUISDK.Helpers;

namespace Configurator.TabPermissions.ActiveDirectory.ViewModel
{
    /// <summary>A directory user found by the search; the checked ones become users of the system.</summary>
    internal class DomainObjectItem : BaseViewModel
    {
        public DomainObjectItem(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }

        public string Description { get; }

        public bool IsSelected
        {
            get { return NotifyPropertyGet(() => IsSelected); }
            set { NotifyPropertySet(() => IsSelected, value); }
        }
    }
}
