using System.Windows;
using System.Windows.Controls;

namespace FaceRecognition.Client.Common
{
    /// <summary>A text box of the record editor; GetTextBox gives the box to focus.</summary>
    internal class LabeledTextBox : TextBox
    {
        public TextBox GetTextBox()
        {
            return this;
        }
    }
}
