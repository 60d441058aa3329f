using System.Windows;
using System.Windows.Controls;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// A wizard step that only tells what goes on (a header and a description), with a loading
    /// indicator unless the step is the last one.
    /// </summary>
    public partial class DefaultView : UserControl
    {
        public DefaultView()
        {
            InitializeComponent();
        }

        public string Header { get; set; }

        public string Description { get; set; }

        public bool DisableShowLoadingIndicator
        {
            get { return LoadingIndicator.Visibility != Visibility.Visible; }
            set { LoadingIndicator.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }
    }
}
