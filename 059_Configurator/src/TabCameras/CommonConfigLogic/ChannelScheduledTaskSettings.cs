/*
 * Keeps the task list obtained from the channel at construction and edits it in place, and reports
 * the channel's Id with a channel count fixed at 1.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.Schedule;
using Configurator.Common;

namespace Configurator.TabCameras.CommonConfigLogic
{
	internal class ChannelScheduledTaskSettings : IChannelScheduledTaskSettings
    {
		private readonly List<ScheduledTask> _scheduledTasks;

		public ChannelScheduledTaskSettings(SecChannel secChannel)
        {
			_scheduledTasks = secChannel.SheduledTasksList;
			SecChannelId = secChannel.Id;
			ChannelsCount = 1;
        }

        public Guid SecChannelId { get; }

        public int ChannelsCount { get; }

        public IEnumerable<ScheduledTask> ScheduledTasks => _scheduledTasks;

        public void AddScheduleTask(ScheduledTask scheduledTask)
        {
			_scheduledTasks.Add(scheduledTask);
        }

        public void ReplaceScheduleTask(ScheduledTask oldScheduledTask, ScheduledTask newScheduledTask)
        {
			// oldScheduledTask must be in the list: IndexOf matches by Equals and returns -1 when
			// it is absent, and the indexer then throws ArgumentOutOfRangeException. Only the
			// first match is replaced.
			var index = _scheduledTasks.IndexOf(oldScheduledTask);
			_scheduledTasks[index] = newScheduledTask;
        }

        public void RemoveScheduleTask(ScheduledTask scheduledTask)
        {
			_scheduledTasks.Remove(scheduledTask);
        }
    }
}
