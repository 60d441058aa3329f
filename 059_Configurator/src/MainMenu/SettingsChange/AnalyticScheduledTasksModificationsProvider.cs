/*
 * Compares the analytic scheduled tasks of the current and initial configs and reports one Changed
 * entry per affected analytic module under video analytics. Each call rebuilds both task lists
 * into fields and resets the result list. It then collects changed, added and removed tasks in
 * that order, matching tasks by Id. Every batch is reduced to analytic ids, and ids already
 * reported are skipped, so an analytic shows up at most once even when several of its tasks
 * differ. Every call overwrites this shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;
using Gardalor.Schedule;
using Gardalor.Util;

namespace Configurator.MainMenu.SettingsChange
{
	class AnalyticScheduledTasksModificationsProvider : IModificationsProvider
	{
		/// <summary>
		/// These lists are assigned at the start of GetModifications and read by the predicate
		/// helpers, so the helpers only make sense after that assignment.
		/// </summary>
		private List<AnalyticScheduledTask> _currentAnalyticScheduledTasks;
		private List<AnalyticScheduledTask> _initialAnalyticScheduledTasks;

		private List<ModificationInfo> _modifications;

		public IEnumerable<ModificationInfo> GetModifications(CommonConfig currentConfig, CommonConfig initialConfig)
		{
			_currentAnalyticScheduledTasks = GetAnalyticScheduledTasks(currentConfig);
			_initialAnalyticScheduledTasks = GetAnalyticScheduledTasks(initialConfig);

			// This list is emptied per call and also acts as the record of analytic ids already
			// reported across batches.
			_modifications = new List<ModificationInfo>();

			// The Where queries are lazy and run only when AddToModificationList enumerates them,
			// after both lists are loaded.
			var changedAnalyticScheduledTasks = GetChangedAnalyticScheduledTasks();
			AddToModificationList(changedAnalyticScheduledTasks);

			var addedAnalyticScheduledTasks = GetAddedAnalyticScheduledTasks();
			AddToModificationList(addedAnalyticScheduledTasks);

			var removedAnalyticScheduledTasks = GetRemovedAnalyticScheduledTasks();
			AddToModificationList(removedAnalyticScheduledTasks);

			return _modifications;
		}

		private List<AnalyticScheduledTask> GetAnalyticScheduledTasks(CommonConfig config)
		{
			var provider = new AnalyticScheduledTasksProvider(config);
			return provider.GetTasks();
		}

		private IEnumerable<AnalyticScheduledTask> GetAddedAnalyticScheduledTasks()
		{
			return _currentAnalyticScheduledTasks.Where(IsAnalyticScheduledTaskNotInInitialConfig);
		}

		private IEnumerable<AnalyticScheduledTask> GetRemovedAnalyticScheduledTasks()
		{
			return _initialAnalyticScheduledTasks.Where(IsAnalyticScheduledTaskNotInCurrentConfig);
		}

		private IEnumerable<AnalyticScheduledTask> GetChangedAnalyticScheduledTasks()
		{
			return _currentAnalyticScheduledTasks.Where(IsAnalyticScheduledTaskModified);
		}

		private bool IsAnalyticScheduledTaskNotInInitialConfig(AnalyticScheduledTask currentTask)
		{
			// With an empty initial list, All returns true, so every current task counts as added.
			return _initialAnalyticScheduledTasks.All(task => task.Id != currentTask.Id);
		}

		private bool IsAnalyticScheduledTaskNotInCurrentConfig(AnalyticScheduledTask initialTask)
		{
			return _currentAnalyticScheduledTasks.All(task => task.Id != initialTask.Id);
		}

		/// <summary>
		/// A task counts as modified only when it is non-null, exists in the initial list by Id,
		/// and EqualityHelper judges the two versions different. New tasks are left to the added
		/// batch.
		/// </summary>
		private bool IsAnalyticScheduledTaskModified(AnalyticScheduledTask currentTask)
		{
			if (currentTask == null)
			{
				return false;
			}

			if (IsAnalyticScheduledTaskNotInInitialConfig(currentTask))
			{
				return false;
			}

			var initialTask =
				_initialAnalyticScheduledTasks.FirstOrDefault(task => task.Id == currentTask.Id);

			if (initialTask == null)
			{
				return false;
			}

			return !EqualityHelper.AreObjectsTheSame(initialTask, currentTask);
		}

		private void AddToModificationList(IEnumerable<AnalyticScheduledTask> modifiedAnalyticScheduledTasks)
		{
			// Example: two changed tasks of analytic X give X once, because of the local list. An
			// added task of X in the next batch is then skipped, because X is already in
			// _modifications.
			var modifiedAnalyticIds = new List<Guid>();

			foreach (var task in modifiedAnalyticScheduledTasks)
			{
				var analyticId = task.AnalyticId;

				var notInList = IsAnalyticIdNotInModificationList(analyticId);
				var notInAdded = !modifiedAnalyticIds.Contains(analyticId);
				var canAdd = notInList && notInAdded;

				if (canAdd)
				{
					modifiedAnalyticIds.Add(task.AnalyticId);
				}
			}

			// The local list is needed because _modifications grows only here, at the end of each
			// batch.
			_modifications.AddRange(GetChangedModificationInfoList(modifiedAnalyticIds));
		}

		private bool IsAnalyticIdNotInModificationList(Guid analyticId)
		{
			return _modifications.All(modification => modification.Id != analyticId);
		}

		private IEnumerable<ModificationInfo> GetChangedModificationInfoList(IEnumerable<Guid> modifiedAnalyticIds)
		{
			return modifiedAnalyticIds.Select(GetModificationInfo);
		}

		private static ModificationInfo GetModificationInfo(Guid analyticId)
		{
			// The modification's Id carries the analytic id, which is what
			// IsAnalyticIdNotInModificationList compares against later.
			string analyticName = AnalyticModulesRegistry.GetInstance().ModulesById[analyticId].Name;
			return new ModificationInfo(SettingsCategory.VideoAnalytics, ConfigStages.Analytics, ModificationType.Changed,
				analyticId, analyticName);
		}
	}
}
