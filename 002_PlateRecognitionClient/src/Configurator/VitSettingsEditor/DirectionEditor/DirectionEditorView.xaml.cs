/*
 * Code-behind for the direction editor view; it only loads the content defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace PlateRecognition.Client.Configurator.VitSettingsEditor.DirectionEditor
{
    internal partial class DirectionEditorView : UserControl
    {
        public DirectionEditorView()
        {
            InitializeComponent();
        }
    }
}
