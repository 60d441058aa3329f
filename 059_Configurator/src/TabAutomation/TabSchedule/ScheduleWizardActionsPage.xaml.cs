/*
 * A wizard page that lets the user build the ordered list of actions for a scheduled task.
 * Initialize takes the task's action list and mirrors it into Items, one view model per action,
 * which the ListBox shows. The add, edit, delete and move handlers change both collections at the
 * same index, so position i in Items always describes position i in _actionsList. Every change
 * re-marks the first and last rows and re-checks whether the wizard may go on. Apply hands the
 * edited list back to the task.
 */
namespace Configurator.TabAutomation.TabSchedule
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using Gardalor;
	using Gardalor.Action_;
	using Gardalor.Config;
	using Gardalor.GUI;
	using Gardalor.Schedule;

	public partial class ScheduleWizardActionsPage : UserControl, IScheduleWizardPage, IDisposable
	{
		/// <summary>
		/// Bubbles, so any ancestor element of this page can handle a request that comes from an
		/// action selector dialog.
		/// </summary>
		public static readonly RoutedEvent GoToVideoAnalyticsRequestedEvent = EventManager.RegisterRoutedEvent(
			"GoToVideoAnalyticsRequested", RoutingStrategy.Bubble, typeof (RoutedEventHandler),
			typeof (ScheduleWizardActionsPage));

		public event RoutedEventHandler GoToVideoAnalyticsRequested
		{
			add { AddHandler(GoToVideoAnalyticsRequestedEvent, value); }
			remove { RemoveHandler(GoToVideoAnalyticsRequestedEvent, value); }
		}


		private ScheduleWizardVm _scheduleWizardVm;
		private IActionHost _actionHost;
		private IActionSettingsControlFactory _actionSettingsControlFactory;
		private IPluginClientToolSet _pluginClientToolSet;
		/// <summary>
		/// Channel definition passed on to each ScheduleActionSelector this page opens.
		/// </summary>
		private SecChannel _chDef;
		/// <summary>
		/// Same list object as the initial task's Actions, so adding, removing or reordering here
		/// changes that task's list before Apply is called.
		/// </summary>
		private List<IAction> _actionsList;

		public ScheduleWizardActionsPage()
		{
			this.InitializeComponent();

			Items = new ObservableCollection<ActionItemVm>();
			// Binding once here is enough, because Initialize clears and refills this same
			// collection rather than replacing it.
			ActionsListBox.ItemsSource = Items;
		}

		public void Dispose()
		{
		}

		public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask,
			IActionSettingsControlFactory actionSettingsControlFactory,
			IPluginClientToolSet pluginClientToolSet, ScheduleWizardVm scheduleWizardVm)
		{
			_scheduleWizardVm = scheduleWizardVm;

			_actionSettingsControlFactory = actionSettingsControlFactory;
			_actionsList = initTask.Actions;
			_actionHost = actionHost;
			_pluginClientToolSet = pluginClientToolSet;
			_chDef = chDef;
			Items.Clear();

			foreach (var action in _actionsList)
			{
				// The Id is made fresh for each row; the row buttons carry it in Tag so the
				// handlers can find their row. A description "x" is shown as "[x]", and an empty
				// one as nothing.
				var item = new ActionItemVm
				{
					Name = EventAndActionDescriptionsProvider.Instance.ServerActionTypes[action.GetType().GUID].Name,
					Description = string.IsNullOrEmpty(action.Description)
						? string.Empty
						: $"[{action.Description}]",
					Action = action,
					Id = Guid.NewGuid()
				};
				Items.Add(item);
			}

			// Must run after Items is filled, since it marks the first and last rows of the
			// current contents.
			ReInitActionsList();
			CheckSettings();
		}

		public ObservableCollection<ActionItemVm> Items { get; }

		public void Apply(ref ScheduledTask outTask)
		{
			outTask.Actions = _actionsList;
		}

		

		/// <summary>
		/// Clears every row's flags, then sets them on the ends, so a single row is both first and
		/// last and an empty list has no flagged row.
		/// </summary>
		private void ReInitActionsList()
		{
			foreach (var a in Items)
			{
				a.IsLastElement = false;
				a.IsFirstElement = false;
			}
			if (Items.Count > 0)
			{
				Items.First().IsFirstElement = true;
				Items.Last().IsLastElement = true;
			}
		}

		private void BAddAction_Click(object sender, RoutedEventArgs e)
		{
			var actionSelectorWindow = new ScheduleActionSelector(_actionHost,
				_chDef, _pluginClientToolSet, _actionSettingsControlFactory, null)
			{
				Owner = GUIcommon.FindActiveWindow()
			};
			// Turns the dialog's request into this page's routed event; the handler is detached
			// once the dialog closes.
			actionSelectorWindow.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;
			if (actionSelectorWindow.ShowDialog() == true)
			{
				IAction choosenAction = actionSelectorWindow.Result;
				// Appended to both collections, so the new action goes last and the two stay
				// aligned by index.
				_actionsList.Add(choosenAction);
				var item = new ActionItemVm
				{
					Id = Guid.NewGuid(),
					Name = EventAndActionDescriptionsProvider.Instance.ServerActionTypes[choosenAction.GetType().GUID].Name,
					Description = string.IsNullOrEmpty(choosenAction.Description)
						? string.Empty
						: $"[{choosenAction.Description}]",
					Action = choosenAction
				};
				Items.Add(item);
			}
			actionSelectorWindow.GoToVideoAnalyticsRequested -= RaiseGoToVideoAnalyticsRequested;
			ReInitActionsList();
			CheckSettings();
		}

		private void CheckSettings()
		{
			if (_scheduleWizardVm != null)
			{
				// The wizard can go to the next page only while at least one action exists.
				_scheduleWizardVm.CanGoNextPage = (_actionsList.Count != 0);
			}
		}

		private void BDelActions_Click(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button b))
			{
				return;
			}

			ActionItemVm deletedItem = Items.FirstOrDefault(a => a.Id == (Guid) b.Tag);
			int selectedIndex = Items.IndexOf(deletedItem);

			if (selectedIndex >= 0)
			{
				var actionItemVm = Items.ElementAt(selectedIndex);
				// The index found in Items is used on _actionsList too, which relies on the two
				// being in the same order.
				_actionsList.RemoveAt(selectedIndex);
				Items.Remove(actionItemVm);
				CheckSettings();
			}
			ReInitActionsList();
		}

		/// <summary>
		/// The list is swapped directly, while the view model is moved by remove and insert; for
		/// neighbouring indices both give the same order, e.g. [A,B,C] with from 2 and to 1 becomes
		/// [A,C,B].
		/// </summary>
		private void SwapItems(int from, int to)
		{
			var tmp = _actionsList[to];
			_actionsList[to] = _actionsList[from];
			_actionsList[from] = tmp;

			var item = Items.ElementAt(from);
			Items.RemoveAt(from);
			Items.Insert(to, item);

			ReInitActionsList();
		}

		private void BMoveUp_Click(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button b))
			{
				return;
			}

			ActionItemVm foundActionVm = Items.FirstOrDefault(act => act.Id == (Guid) b.Tag);
			int selectedIndex = Items.IndexOf(foundActionVm);

			// The top row has nowhere to move up to.
			if (0 == selectedIndex)
			{
				return;
			}
			SwapItems(selectedIndex, (selectedIndex - 1));
			ReInitActionsList();
		}

		private void BMoveDown_Click(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button b))
			{
				return;
			}

			ActionItemVm foundActionVm = Items.FirstOrDefault(act => act.Id == (Guid) b.Tag);
			int selectedIndex = Items.IndexOf(foundActionVm);

			// The bottom row has nowhere to move down to.
			if (selectedIndex == Items.Count - 1)
			{
				return;
			}

			SwapItems(selectedIndex, (selectedIndex + 1));
			ReInitActionsList();
		}

		private void EditAction(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button b))
			{
				return;
			}

			var foundActionVm = Items.FirstOrDefault(a => a.Id == (Guid)b.Tag);
			if (foundActionVm == null)
			{
				return;
			}

			// Passing the current action opens the selector on it for editing rather than for a
			// new choice.
			var actionSelectorWindow = new ScheduleActionSelector(_actionHost,
				_chDef, _pluginClientToolSet, _actionSettingsControlFactory,
				foundActionVm.Action);
			actionSelectorWindow.GoToVideoAnalyticsRequested += RaiseGoToVideoAnalyticsRequested;
			if (actionSelectorWindow.ShowDialog() == true)
			{
				var choosenEditedAction = actionSelectorWindow.Result;
				foundActionVm.Name = EventAndActionDescriptionsProvider.Instance.ServerActionTypes[choosenEditedAction.GetType().GUID].Name;
				foundActionVm.Description = string.IsNullOrEmpty(choosenEditedAction.Description)
					? string.Empty
					: $"[{choosenEditedAction.Description}]";
				// The old action's position in the list is found and replaced by the edited
				// result, keeping the row and the list entry in line.
				_actionsList[_actionsList.IndexOf(foundActionVm.Action)] = choosenEditedAction;
				foundActionVm.Action = choosenEditedAction;
				// Re-renders the ListBox rows so they pick up the changed Name and Description.
				ActionsListBox.Items.Refresh();
			}
			actionSelectorWindow.GoToVideoAnalyticsRequested -= RaiseGoToVideoAnalyticsRequested;
			CheckSettings();
		}

		private void actionsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			EditAction(sender, new RoutedEventArgs());
		}

		private void RaiseGoToVideoAnalyticsRequested()
		{
			// Raised from this control, so it bubbles up through the page's ancestors.
			var e = new RoutedEventArgs(GoToVideoAnalyticsRequestedEvent);
			RaiseEvent(e);
		}

		
	}
}
