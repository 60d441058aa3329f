using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

public partial class DemoReadMeView : UserControl
{
  public DemoReadMeView() => this.InitializeComponent();

  /// <summary>
  /// Loads the readme for the current UI language. A missing file only logs a warning, and the box
  /// stays empty.
  /// </summary>
  private void OnLoaded(
    object sender,
    RoutedEventArgs e)
  {
    try
    {
      string path = System.IO.Path.Combine(AppEnvironment.GetApplicationDirectory(),
        "Languages\\" + Localization.LocalizationManager.Instance.CurrentLanguage.Name +
        "\\DemoVersionReadMe.rtf");
      if (System.IO.File.Exists(path))
      {
        using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
          this.readMeBox.Selection.Load(fileStream, DataFormats.Rtf);
      }
      else
        ErrorReporter.LogWarning("File not exists:" + path);
    }
    catch (Exception ex)
    {
      ErrorReporter.LogError(ex, "mkldfolfmdofm");
    }
  }
}
