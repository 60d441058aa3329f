/*
 * Code-behind for a report view that exposes itself through Root as a UserControl.
 */
using System.Windows;
using System.Windows.Controls;


public partial class QueueReportPresentation : UserControl
{
    public QueueReportPresentation()
    {
        InitializeComponent();
    }

    public UserControl Root
    {
        get { return this; }
    }
}
