/*
 * Code-behind for the base schedule view; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
namespace Configurator.TabAutomation.TabSchedule.Schedule
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Localization;

    using Action = System.Action;
    public partial class BaseScheduleView
    {
        public BaseScheduleView()
        {
            InitializeComponent();

        }
    }
}
