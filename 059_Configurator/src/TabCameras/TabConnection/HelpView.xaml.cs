/*
 * Supplies help content to a view: the view model keeps either a stream or a paragraph, tagged
 * with the format that matches that source.
 */
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using System.IO;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Configurator.TabCameras.TabConnection
{
  public partial class HelpView : UserControl
  {
    public HelpView()
    {
      InitializeComponent();
    }
  }

  [View(typeof(HelpView))]
  class HelpViewModel : ViewModelWithOkCancelOptions
  {
    public HelpViewModel(Stream stream) : base(
      Localization.Strings.GUI.ToolPanel.Help, "")
    {
      DataSource = stream;
      // A stream source is tagged as XAML, so readers of DataFormat know how to interpret
      // DataSource.
      DataFormat = RichTextBoxDataFormat.Xaml;
    }

    public HelpViewModel(Paragraph paragraph) : base(
      Localization.Strings.GUI.ToolPanel.Help, "")
    {
      DataSource = paragraph;
      // A paragraph source is tagged as Markdown; both properties are set only here and never
      // change afterward.
      DataFormat = RichTextBoxDataFormat.Markdown;
    }

    public object DataSource
    {
      get;
    }

    public RichTextBoxDataFormat DataFormat
    {
      get;
    }
  }
}
