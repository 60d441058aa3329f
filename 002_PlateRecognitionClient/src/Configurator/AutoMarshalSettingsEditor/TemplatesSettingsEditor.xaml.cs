/*
 * Code-behind for the templates editor view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    internal partial class TemplatesSettingsEditor : UserControl
    {
        public TemplatesSettingsEditor()
        {
            InitializeComponent();
        }
    }
}
