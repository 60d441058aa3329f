/*
 * Lists a channel's scheduled tasks and lets the user add, edit and delete them. Each change is
 * applied first to IChannelScheduledTaskSettings and then mirrored in the ScheduledTasks
 * collection of ScheduledTaskVm wrappers. Adding and editing both run the schedule wizard through
 * IScheduleWizardProvider: a new task starts from nothing, an edit starts from the selected task.
 * Edit and Delete come from context menu items whose handlers act on SelectedScheduledTask, not on
 * the row that owns the menu.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Localization;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Schedule;

using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;

using GUISDK;
using GUISDK.GuiEngine;


namespace Configurator.TabAutomation.TabSchedule
{
	[View( typeof( ScheduledTaskSettingsView ) )]
	internal class ScheduledTaskSettingsVm: ViewModelWithOkCancelOptions
	{
		/// <summary>
		/// The wrappers built here share one context menu collection, while each task added later
		/// gets its own. The first task, if any, starts selected.
		/// </summary>
		public ScheduledTaskSettingsVm( IChannelScheduledTaskSettings scheduledTaskSettings, IScheduleWizardProvider scheduleWizardProvider, IServerActionTypeProvider serverActionTypeProvider, IActionSettingsControlFactory actionSettingsControlFactory, SecChannel secChannel, IPluginClientToolSet pluginClientToolSet, bool canModifyTasks, IUserInteractiveService userInteractiveService ): base( Strings.Configurator.MainMenu.AddingTasks, String.Empty )
		{
			_scheduledTaskSettings = scheduledTaskSettings;
			_scheduleWizardProvider = scheduleWizardProvider;
			_serverActionTypeProvider = serverActionTypeProvider;
			_actionSettingsControlFactory = actionSettingsControlFactory;
			_pluginClientToolSet = pluginClientToolSet;
			_userInteractiveService = userInteractiveService;
			_secChannel = secChannel;
			CanModifyTasks = canModifyTasks;

			AddScheduledTaskCommand = new RelayCommand( AddScheduledTask );

			var contextMenuItems = GetContextMenuItems();

			List< ScheduledTaskVm >
				scheduledTasks = _scheduledTaskSettings.ScheduledTasks.Select(
					scheduledTask => new ScheduledTaskVm( scheduledTask, _serverActionTypeProvider, contextMenuItems, CanModifyTasks ) ).ToList();

			ScheduledTasks = new ObservableCollection<ScheduledTaskVm>( scheduledTasks );

			SelectedScheduledTask = ScheduledTasks.FirstOrDefault();
		}

		public ICommand AddScheduledTaskCommand { get; }

		public ObservableCollection< ScheduledTaskVm > ScheduledTasks
		{
			get { return NotifyPropertyGet( () => ScheduledTasks ); }
			private set { NotifyPropertySet( () => ScheduledTasks, value ); }
		}

		public ScheduledTaskVm SelectedScheduledTask
		{
			get { return NotifyPropertyGet( () => SelectedScheduledTask ); }
			set { NotifyPropertySet( () => SelectedScheduledTask, value ); }
		}

		public string SuggestionMessageWhenReplacingTasks
		{
			get { return NotifyPropertyGet( () => SuggestionMessageWhenReplacingTasks ); }
			set { NotifyPropertySet( () => SuggestionMessageWhenReplacingTasks, value ); }
		}

		public bool CanModifyTasks
		{
			get { return NotifyPropertyGet( () => CanModifyTasks ); }
			private set { NotifyPropertySet( () => CanModifyTasks, value ); }
		}

		/// <summary>
		/// A null wizard result leaves both the settings and the list unchanged.
		/// </summary>
		private void AddScheduledTask( object o )
		{
			ScheduledTask
				newScheduledTask = _scheduleWizardProvider.CreateScheduledTask( _scheduledTaskSettings.SecChannelId, null, _actionSettingsControlFactory, _secChannel, _pluginClientToolSet );
			if( newScheduledTask == null )
				return;

			_scheduledTaskSettings.AddScheduleTask( newScheduledTask );
			var contextMenuItems = GetContextMenuItems();

			var newScheduledTaskVm = new ScheduledTaskVm( newScheduledTask, _serverActionTypeProvider, contextMenuItems, CanModifyTasks );
			ScheduledTasks.Add( newScheduledTaskVm );

			SelectedScheduledTask = newScheduledTaskVm;
		}

		/// <summary>
		/// Edits whichever task is selected, and the wizard starts from it. On success the old task
		/// is replaced in the settings and the same wrapper is refilled, so its position and
		/// selection stay.
		/// </summary>
		private void OnEditContextMenuActionExecuted( ContextMenuAction contextMenuAction )
		{
			ScheduledTask
				newScheduledTask = _scheduleWizardProvider.CreateScheduledTask( _scheduledTaskSettings.SecChannelId, SelectedScheduledTask.ScheduledTask, _actionSettingsControlFactory, _secChannel, _pluginClientToolSet );
			if( newScheduledTask == null )
				return;

			_scheduledTaskSettings.ReplaceScheduleTask( SelectedScheduledTask.ScheduledTask, newScheduledTask );

			SelectedScheduledTask.FillProperties( newScheduledTask );
		}

		/// <summary>
		/// Asks the user through IUserInteractiveService before anything else. The index is read
		/// before removal so the selection can move to the item that slides into that slot. For
		/// example, deleting index 1 of 4 selects the new index 1, while deleting the last of 4
		/// (index 3) selects the new last item. When the list becomes empty, the selection is not
		/// reassigned.
		/// </summary>
		private void OnDeleteContextMenuActionExecuted( ContextMenuAction contextMenuAction )
		{
			if (!_userInteractiveService.CanDeleteElement()) return;

			if( SelectedScheduledTask == null )
				return;

			int
				index = ScheduledTasks.IndexOf( SelectedScheduledTask );

			_scheduledTaskSettings.RemoveScheduleTask( SelectedScheduledTask.ScheduledTask );
			ScheduledTasks.Remove( SelectedScheduledTask );

			if( ScheduledTasks.Any() )
				SelectedScheduledTask = ScheduledTasks.Count > index ? ScheduledTasks[ index ] : ScheduledTasks.Last();
		}

		/// <summary>
		/// Builds Edit and Delete items wired to this view model's handlers; every call subscribes
		/// a fresh pair.
		/// </summary>
		private ObservableCollection< ContextMenuItem > GetContextMenuItems()
		{
			ObservableCollection< ContextMenuItem >
				contextMenuItems = new ObservableCollection< ContextMenuItem >();

			var editTask = ContextMenuItem.CreateContextMenuItem( Strings.Configurator.ScheduledTasksControl.EditTask, ContextMenuAction.Edit, true );
			editTask.ActionExecuted += OnEditContextMenuActionExecuted;
			contextMenuItems.Add( editTask );

			var deleteTask = ContextMenuItem.CreateContextMenuItem( Strings.Configurator.ScheduledTasksControl.DeleteTask, ContextMenuAction.Delete, true );
			deleteTask.ActionExecuted += OnDeleteContextMenuActionExecuted;
			contextMenuItems.Add( deleteTask );

			return contextMenuItems;
		}

		/// <summary>
		/// The channel's stored task list. The wizard receives its SecChannelId, and every add,
		/// replace and remove reaches it before the view collection.
		/// </summary>
		private readonly IChannelScheduledTaskSettings
			_scheduledTaskSettings;

		private readonly IScheduleWizardProvider
			_scheduleWizardProvider;

		private readonly IServerActionTypeProvider
			_serverActionTypeProvider;

		private readonly IActionSettingsControlFactory
			_actionSettingsControlFactory;

		private readonly IPluginClientToolSet
			_pluginClientToolSet;

		private readonly IUserInteractiveService
			_userInteractiveService;

		private readonly SecChannel
			_secChannel;
	}
}
