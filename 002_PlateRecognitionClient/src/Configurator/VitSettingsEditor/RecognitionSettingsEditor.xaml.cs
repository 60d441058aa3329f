/*
 * Code-behind for a WPF user control; the constructor only loads the layout declared in the paired
 * XAML and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor {
    /// <summary>
    /// Interaction logic for RecognitionSettingsEditor.xaml
    /// </summary>
    partial class RecognitionSettingsEditor : UserControl {
        public RecognitionSettingsEditor() {
            InitializeComponent();
            
        }
    }
}
