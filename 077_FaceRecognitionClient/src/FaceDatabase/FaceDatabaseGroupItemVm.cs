/*
 * Simple bindable pair of a group's display name and its solid brush color. Both are set in the
 * constructor and stored through the base class's notifying getters and setters, so bound views
 * update when they change.
 */
using System.Windows.Media;
using GUISDK.Helpers;

namespace FaceRecognition.Client.FaceDatabase
{
    internal class FaceDatabaseGroupItemVm : BaseViewModel
    {
        public FaceDatabaseGroupItemVm(string name, SolidColorBrush color)
        {
            Name = name;
            GroupColor = color;
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public SolidColorBrush GroupColor
        {
            get { return NotifyPropertyGet(() => GroupColor); }
            set { NotifyPropertySet(() => GroupColor, value); }
        }
    }
}
