/*
 * Modal dialog for choosing a server action that needs no event argument and configuring it for a
 * scheduled task. The constructor adds one combo item per such action type, and each item carries
 * a prepared action instance in its Tag. Selecting an item shows that action's settings control.
 * OK accepts only a configured action, which the caller reads from Result after the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using GUISDK.Helpers;
using Gardalor.GUI.Action_;
using GUISDK.Controls;

namespace Configurator.TabAutomation.TabSchedule
{
	public partial class ScheduleActionSelector : Window
	{
		/// <summary>
		/// Action held by the selected combo item; it is replaced on each selection change and
		/// returned through Result.
		/// </summary>
		private IAction _currentAction;
		private readonly IActionSettingsControlFactory _actionSettingsControlFactory;
		private readonly SecChannel _chDef;
		private readonly IPluginClientToolSet _pluginClientToolSet;

		public event System.Action GoToVideoAnalyticsRequested;

		/// <param name="action">Действие для изменения. Может быть null. Применяется, если пользователь пытается изменить действие</param>
		public ScheduleActionSelector(IActionHost actionHost, SecChannel chDef,
			IPluginClientToolSet pluginClientToolSet, IActionSettingsControlFactory actionSettingsControlFactory, IAction action = null)
		{
			_actionSettingsControlFactory = actionSettingsControlFactory;
			InitializeComponent();
			_chDef = chDef;
			_pluginClientToolSet = pluginClientToolSet;

			// Null for a new action; otherwise this marks which combo item should start with the
			// edited action.
			Guid? actionGuid = null;
			if (action != null)
				actionGuid = action.GetType().GUID;
			foreach (ActionDescription actionDef in EventAndActionDescriptionsProvider.Instance.ServerActionTypes.Values)
			{
				if (actionDef.NeedsEventArgument == false)
				{
					var newItem = new ComboBoxItem { Content = actionDef.Name };
					var i = ActionsComboBox.Items.Add(newItem);
					IAction actionToSchedule;
					// The item whose type matches the edited action gets action.DeepCopy() and
					// becomes the initial selection; every other item gets a fresh instance from
					// its parameterless constructor.
					if (actionGuid.HasValue && actionGuid.Value == actionDef.ActionType.GUID)
					{
						actionToSchedule = action.DeepCopy();
						newItem.Tag = actionToSchedule;
						ActionsComboBox.SelectedIndex = i;
					}
					else
					{
						// When the created object is not an IAction, 'as' yields null; the item is
						// still added, with a null Tag, and skips the setup below.
						actionToSchedule = Activator.CreateInstance(actionDef.ActionType) as IAction;
						if (actionToSchedule != null)
							AssignInitiatorOfActionToScheduleTask(actionToSchedule); // RITM0034215
						newItem.Tag = actionToSchedule;
					}
					if (actionToSchedule != null)
					{
						FieldDependenciesInjectorProvider.GetDependenciesInjector().InjectDependencies(actionToSchedule);
						actionToSchedule.Initialize(actionHost);
					}
				}
			}
			// If no item matched, the first one is selected; with an empty list nothing is
			// selected and Result stays null.
			if (ActionsComboBox.SelectedValue == null && ActionsComboBox.Items.Count > 0)
				ActionsComboBox.SelectedIndex = 0;
		}

		private void actionsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			_currentAction = (IAction)((ComboBoxItem)ActionsComboBox.SelectedValue).Tag;
			// A new provider is built on each selection, and the settings box collapses when it
			// returns no control.
			var guiControlProvider = new ActionSettingsGuiControlProvider(_actionSettingsControlFactory);
			var actionGuiControl = guiControlProvider.GetGuiControlForAction(_currentAction);
			if (actionGuiControl != null)
			{
				PathSettingsBox.Visibility = Visibility.Visible;
				PathSettingsBox.Content = actionGuiControl;
			}
			else
				PathSettingsBox.Visibility = Visibility.Collapsed;
		}

		private void bCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}

		private void bOK_Click(object sender, RoutedEventArgs e)
		{
			// With nothing selected, OK leaves the dialog open.
			if (ActionsComboBox.SelectedIndex == -1)
				return;
			// This compares the displayed item text with the localized action name, so choosing
			// that action makes OK close the dialog with DialogResult false, as Cancel does.
			if (ActionsComboBox.SelectionBoxItem.ToString() == Localization.Strings.Common.Action.SendReportAction)
			{
				DialogResult = false;
				return;
			}
			// An action that reports itself as not configured keeps the dialog open after the
			// warning.
			if (_currentAction.IsConfigurated == false)
			{
				McMessageBox.Show(this, Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleActionSelector.ActionIncorrectConfigured, Localization.Strings.Configurator.ScheduleWizardFolder.ScheduleActionSelector.ActionIncorrectConfiguredTitle, McMessageBoxButton.Ok, MessageBoxType.Warning);
				return;
			}
			DialogResult = true;
		}

		public IAction Result => _currentAction;

		/// <summary>
		/// Задача RITM0034215
		/// </summary>
		/// <param name="action"></param>
		private void AssignInitiatorOfActionToScheduleTask(IAction action)
		{
			if (action is EnableRecAction)
				((EnableRecAction)action).Initiator = RecordInitiatorTypes.Scheduler;
			else if (action is DisableRecAction)
				((DisableRecAction)action).Initiator = RecordInitiatorTypes.Scheduler;
		}

		private void GoToVideoAnalytics(object sender, RoutedEventArgs e)
		{
			// The dialog closes before subscribers are notified.
			Close();
			GoToVideoAnalyticsRequested?.Invoke();
		}
	}
}
