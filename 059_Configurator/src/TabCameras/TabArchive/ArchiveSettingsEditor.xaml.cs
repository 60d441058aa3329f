/*
 * WPF user control code-behind that only builds its XAML-declared content, adding no logic of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Configurator.TabCameras.TabArchive {
    /// <summary>
    /// Логика взаимодействия для ArchiveSettingsEditor.xaml
    /// </summary>
    public partial class ArchiveSettingsEditor : UserControl {
        public ArchiveSettingsEditor() {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
