/*
 * Wizard page for a scheduled task's name and description. Initialize copies both from the task
 * into text boxes, and Apply writes them back to the task passed by ref. CheckSettings lets the
 * wizard advance only while the name is not empty or whitespace.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Schedule;

namespace Configurator.TabAutomation.TabSchedule
{
	public partial class ScheduleWizardTaskPage : UserControl, IScheduleWizardPage
	{
		private ScheduleWizardVm _scheduleWizardVm;

		public ScheduleWizardTaskPage()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
		}

		public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask,
			IActionSettingsControlFactory actionSettingsControlFactory, IPluginClientToolSet pluginClientToolSet, ScheduleWizardVm scheduleWizardVm)
		{
			// The view model must be set before the name text is assigned, because that assignment
			// can raise TextChanged, whose handler uses it.
			_scheduleWizardVm = scheduleWizardVm;
			TaskNameBox.Text = initTask.TaskName;
			TaskDescBox.Text = initTask.TaskDescription;

			CheckSettings();
		}

		public void Apply(ref ScheduledTask outTask)
		{
			outTask.TaskName = TaskNameBox.Text;
			outTask.TaskDescription = TaskDescBox.Text;
		}

		private void CheckSettings()
		{
			_scheduleWizardVm.CanGoNextPage = !string.IsNullOrWhiteSpace(TaskNameBox.Text);
		}

		private void taskNameBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			CheckSettings();
		}

		private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Focus moves to the name box each time the page becomes visible.
			if((bool)e.NewValue)
				TaskNameBox.Focus();
		}
	}
}
