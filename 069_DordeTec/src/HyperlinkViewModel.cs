/*
 * View model for a dialog showing one hyperlink; its commands open the link with the system shell
 * or close the hosting window.
 */
using GUISDK.Helpers;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

public class HyperlinkViewModel : BaseViewModel
{
    private string _hyperlinkUri;

    /// <summary>
    /// This property is backed by a plain field with no change notification, so it must be set
    /// before the view binds, as the object initializer in DemoDialogs does.
    /// </summary>
    public string HyperlinkUri
    {
        get { return _hyperlinkUri; }
        set { _hyperlinkUri = value; }
    }

    public string HyperlinkText
    {
        get { return NotifyPropertyGet(() => HyperlinkText); }
        set { NotifyPropertySet(() => HyperlinkText, value); }
    }

    public ICommand PushHyperlinkCommand
    {
        get { return NotifyPropertyGet(() => PushHyperlinkCommand); }
        set { NotifyPropertySet(() => PushHyperlinkCommand, value); }
    }

    public ICommand OkButtonClickCommand
    {
        get { return NotifyPropertyGet(() => OkButtonClickCommand); }
        set { NotifyPropertySet(() => OkButtonClickCommand, value); }
    }

    public HyperlinkViewModel()
    {
        PushHyperlinkCommand = new Gardalor.GUI.RelayCommand(OpenHyperlink);
        OkButtonClickCommand = new Gardalor.GUI.RelayCommand(CloseWindow);
    }

    private static void CloseWindow(object j)
    {
        // The command parameter must be an element inside the window; any other value makes the
        // command do nothing.
        var view = j as DependencyObject;
        if (!(j is DependencyObject))
            return;

        var window = AncestorHelper.FindAncestor<Window>(view);
        window.Close();
    }

    public void OpenHyperlink(object j)
    {
        Process.Start(HyperlinkUri);
    }
}
