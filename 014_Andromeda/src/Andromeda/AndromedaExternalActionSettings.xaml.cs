/*
 * WPF user control that its attribute marks as the settings view for AndromedaExternalAction; it
 * only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor.GUI.Action_;

namespace Andromeda
{
    [RegisterSettingsControlAttribute(typeof(AndromedaExternalAction))]
    public partial class AndromedaExternalActionSettings : UserControl
    {
        public AndromedaExternalActionSettings()
        {
            InitializeComponent();
        }
    }
}
