/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor
{
    /// <summary>
    /// Interaction logic for RecognitionSettingsEditor.xaml
    /// </summary>
    internal partial class AdditionalSettingsEditor : UserControl
    {
        #region public functions

        public AdditionalSettingsEditor()
        {
            InitializeComponent();
        }

        #endregion
    }
}
