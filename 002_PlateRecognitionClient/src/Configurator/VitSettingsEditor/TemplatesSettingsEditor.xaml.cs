/*
 * Code-behind for a WPF user control whose constructor loads the paired XAML layout and adds no
 * further behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor
{
    /// <summary>
    /// Interaction logic for TemplatesSettingsEditor.xaml
    /// </summary>
    partial class TemplatesSettingsEditor : UserControl
    {
        public TemplatesSettingsEditor()
        {
            InitializeComponent();
        }
    }
}
