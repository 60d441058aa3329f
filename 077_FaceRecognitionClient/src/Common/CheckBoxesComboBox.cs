using System.Collections;
using System.Linq;
using System.Windows.Controls;
using FaceRecognition.Client.FaceDatabase;

namespace FaceRecognition.Client.Common
{
    /// <summary>A drop-down of check boxes (the record's groups); its text lists the checked ones.</summary>
    internal class CheckBoxesComboBox : ComboBox
    {
        public CheckBoxesComboBox()
        {
            IsEditable = true;
            IsReadOnly = true;
        }

        public void SetText()
        {
            Text = string.Join(", ", (ItemsSource ?? new ArrayList()).OfType<FaceDatabaseGroupVm>().Where(group => group.IsSelected).Select(group => group.Name));
        }
    }
}
