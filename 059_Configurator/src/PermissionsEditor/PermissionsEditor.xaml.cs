/*
 * Code-behind for the permissions editor control; it only builds the visual tree declared in the
 * matching XAML, so its behaviour comes from that markup and whatever data is bound to it.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.PermissionsEditor.ObjectAndCamerasTree;
using Configurator.PermissionsEditor.SystemTree;
using Configurator.Validation;
using GUISDK.Helpers;
using Localization;
using BrirarelSDK;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using Gardalor.Common.UuidHelpers;

namespace Configurator.PermissionsEditor
{
    public partial class PermissionsEditor : UserControl
    {
        public PermissionsEditor()
        {
            InitializeComponent();
        }
    }
}
