/*
 * Code-behind for a user control whose layout lives in XAML; it only loads that markup in the
 * constructor.
 */
using System.Windows.Controls;
using Gardalor.Config;
using Configurator.Common;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabCameras.TabConnection
{
    internal partial class ServersBindingSelector : UserControl
    {
        #region Ctor
        public ServersBindingSelector()
        {
            InitializeComponent();
        }

        #endregion Ctor
    }
}
