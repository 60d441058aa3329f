using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Gardalor.GUI
{
    /// <summary>
    /// A text box that takes digits only.
    /// </summary>
    public class FilteredTextBox : TextBox
    {
        /// <summary>
        /// The smallest number the owner of the box accepts; the box keeps it for the owner to read.
        /// </summary>
        public int MinimumDigit { get; set; }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !e.Text.All(char.IsDigit);
            base.OnPreviewTextInput(e);
        }
    }
}
