/*
 * Keeps a shared list of scheduled tasks in step with source tasks. It stores copies that have new
 * ids and maps each source task's Id to its copy. Add appends a copy. Remove and Replace find the
 * copy through the source Id, so the source task must have been added first, or the dictionary
 * lookup throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Gardalor.Schedule;
using System;

namespace Configurator.TabCamerasForSecObject.ScheduledTasks
{
    internal class ChannelsTaskMap
    {
        private readonly List<ScheduledTask>               _scheduledTasks;
        private readonly Dictionary<Guid, ScheduledTask>   _scheduledTaskMaps;

        public ChannelsTaskMap(List<ScheduledTask> scheduledTasks)
        {
            // The caller's list is held by reference and changed in place.
            _scheduledTasks = scheduledTasks;
            _scheduledTaskMaps = new Dictionary<Guid, ScheduledTask>();
        }

        public void Add(ScheduledTask scheduledTask)
        {
            var copy = scheduledTask.GetCopyWithNewId();

            _scheduledTasks.Add(copy);
            // Keyed by the source task's Id, not the copy's, so callers pass the original tasks
            // back to Remove and Replace.
            _scheduledTaskMaps.Add(scheduledTask.Id, copy);
        }

        public void Remove(ScheduledTask scheduledTask)
        {
            var copy = _scheduledTaskMaps[scheduledTask.Id];

            _scheduledTasks.Remove(copy);
            _scheduledTaskMaps.Remove(scheduledTask.Id);
        }

        public void Replace(ScheduledTask oldScheduledTask, ScheduledTask newScheduledTask)
        {
            var copyOldTask = _scheduledTaskMaps[oldScheduledTask.Id];
            var copyNewTask = newScheduledTask.GetCopyWithNewId();

            var index = _scheduledTasks.IndexOf(copyOldTask);
            // The new copy takes the old copy's index, so the list order is kept.
            _scheduledTasks[index] = copyNewTask;

            _scheduledTaskMaps.Remove(oldScheduledTask.Id);
            // After this line the new source task's Id maps to its copy, so it can be removed or
            // replaced later.
            _scheduledTaskMaps[newScheduledTask.Id] = copyNewTask;
        }
    }
}
