using System.Windows.Controls;

namespace FaceRecognition.Client.Common
{
  /// <summary>
  /// Interaction logic for FaceFilterPanel.xaml
  /// </summary>
  public partial class FaceFilterPanel : UserControl
  {
    /// <summary>
    /// Has no logic beyond loading the XAML layout.
    /// </summary>
    public FaceFilterPanel()
    {
      InitializeComponent();
    }
  }
}
