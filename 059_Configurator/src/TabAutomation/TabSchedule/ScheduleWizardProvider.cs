/*
 * Runs the three-step schedule wizard as a modal dialog and returns the task it produced.
 * CreateScheduledTask builds several pieces: an action host for the channel, a view model seeded
 * with the starting task and the stage list, and a wizard window owned by the active window. It
 * wires the view-model events to the window, shows the dialog, then unwires them. When the wizard
 * asks to jump to video analytics, that request is re-raised through this provider's own event.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;

using Gardalor.Schedule;
using Gardalor.GUI;
using Gardalor.Action_;

using GUISDK.GuiEngine;
using Localization;

namespace Configurator.TabAutomation.TabSchedule
{
	public interface IScheduleWizardProvider
	{
		event System.Action GoToVideoAnalyticsRequested;

		ScheduledTask CreateScheduledTask( Guid secChannelId, ScheduledTask initScheduledTask, IActionSettingsControlFactory actionSettingsControlFactory, SecChannel secChannel, IPluginClientToolSet pluginClientToolSet );
	}

	internal class ScheduleWizardProvider : IScheduleWizardProvider
	{
		/// <summary>
		/// Order of stages the view model walks through; the wizard pages below are listed in the
		/// same order.
		/// </summary>
		private readonly List< Stages >
			_stages = new List< Stages >
			{
				Stages.TaskNameAndDesc,
				Stages.TaskTrigger,
				Stages.TaskActions
			};

		#region Public methods

		public event System.Action GoToVideoAnalyticsRequested;

		public ScheduledTask CreateScheduledTask( Guid secChannelId, ScheduledTask initScheduledTask, IActionSettingsControlFactory actionSettingsControlFactory, SecChannel secChannel, IPluginClientToolSet pluginClientToolSet )
		{
			IActionHost
				actionHost = ActionHostFactory.Create( secChannelId );

			var window = GUIcommon.FindActiveWindow();

			var viewModel =
				new ScheduleWizardVm(
					initScheduledTask,
					_stages,
					string.Empty,
					secChannel,
					actionHost,
					actionSettingsControlFactory,
					pluginClientToolSet );

			var wizard = new ScheduleWizard()
			{
				Owner = window
			};

            wizard.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;

            UserControl[] pages = {
                new ScheduleWizardTaskPage(),
                new ScheduleWizardTriggerPage(),
                new ScheduleWizardActionsPage()
            };
            wizard.InitializeWizardPages( pages );

            viewModel.WizardClosed += wizard.OnClosed;
            viewModel.CurrentStageChanged += wizard.NotifyCurrentStageChanged;
            wizard.DataContext = viewModel;

            // The first stage is set before ShowDialog, which blocks until the wizard closes.
            viewModel.SetStage( Stages.TaskNameAndDesc );

            wizard.ShowDialog();

            wizard.GoToVideoAnalyticsRequested -= RaiseGoToVideoAnalyticsRequested;

            viewModel.WizardClosed -= wizard.OnClosed;
            viewModel.CurrentStageChanged -= wizard.NotifyCurrentStageChanged;

            // This is null when the wizard produced no result, or a result that is not an
            // AnalyticScheduledTask; the shown callers then add or replace nothing.
            return viewModel.Result as AnalyticScheduledTask;
		}

        private void RaiseGoToVideoAnalyticsRequested()
        {
            GoToVideoAnalyticsRequested?.Invoke();
        }

		#endregion
	}
}
