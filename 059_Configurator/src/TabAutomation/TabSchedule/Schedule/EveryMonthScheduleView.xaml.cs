/*
 * Code-behind for the monthly schedule view; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
namespace Configurator.TabAutomation.TabSchedule.Schedule
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Action = System.Action;

    /// <summary>
    /// Описание задачи запускаемой по месяцам
    /// </summary>
    public partial class EveryMonthScheduleView 
    {
        public EveryMonthScheduleView()
        {
            InitializeComponent();
        }


    }
}
