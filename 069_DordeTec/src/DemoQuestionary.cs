using System.Windows;
using System.Windows.Controls;
using GUISDK.Helpers;

/// <summary>The demo version's closing question: the user's review, with a button that closes its window.</summary>
public class DemoQuestionary : UserControl
{
    public DemoQuestionary()
    {
        var text = new TextBlock { Text = Localization.Strings.GUI.DemoQuestionary.ReviewBrirarel, Margin = new Thickness(10), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
        var review = new TextBox { AcceptsReturn = true, MinHeight = 80, Margin = new Thickness(10) };
        var ok = new Button { Content = "OK", IsDefault = true, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };
        ok.Click += (sender, e) =>
        {
            ErrorReporter.LogInfo("Demo review: " + review.Text);
            AncestorHelper.FindAncestor<Window>(this)?.Close();
        };
        var panel = new StackPanel();
        panel.Children.Add(text);
        panel.Children.Add(review);
        panel.Children.Add(ok);
        Content = panel;
    }
}
