/*
 * Report settings control that keeps a start and end time as dependency properties; callers read
 * and write UTC, while the bound values stay in local time.
 */
using System;
using System.Windows;
using System.Windows.Controls;


public partial class QueueReportSettings : UserControl
{
    /// <summary>
    /// These defaults are fixed when the type is first initialized: they cover the hour before that
    /// moment, not the hour before each control is created.
    /// </summary>
    private static readonly DateTime _localTimeEnd = DateTime.Now;
    private static readonly DateTime _localTimeStart = _localTimeEnd.AddHours(-1);

    public QueueReportSettings()
    {
        InitializeComponent();
    }

    public DateTime DateTimeLocalStart
    {
        // The getter converts the stored local value to UTC; the setter converts incoming values
        // back to local before storing.
        get { return ((DateTime)GetValue(DateTimeLocalStartProperty)).ToUniversalTime(); }
        set { SetValue(DateTimeLocalStartProperty, value.ToLocalTime());
        } 
    }
    public DateTime DateTimeLocalEnd
    {
        get { return ((DateTime)GetValue(DateTimeLocalEndProperty)).ToUniversalTime(); }
        set { SetValue(DateTimeLocalEndProperty, value.ToLocalTime()); }
    }

    public static readonly DependencyProperty DateTimeLocalStartProperty = DependencyProperty.Register("DateTimeLocalStart",
        typeof(DateTime),
        typeof(QueueReportSettings),
        new PropertyMetadata(_localTimeStart, null));

    public static readonly DependencyProperty DateTimeLocalEndProperty = DependencyProperty.Register("DateTimeLocalEnd",
        typeof(DateTime),
        typeof(QueueReportSettings),
        new PropertyMetadata(_localTimeEnd, null));
}
