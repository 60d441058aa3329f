using System.Collections.Generic;
using System.Linq;
using Gardalor.Schedule;

namespace Gardalor.Config
{
    /// <summary>The scheduled tasks of the video analytics modules, gathered from the channels of a config.</summary>
    public class AnalyticScheduledTasksProvider
    {
        private readonly CommonConfig _config;

        public AnalyticScheduledTasksProvider(CommonConfig config)
        {
            _config = config;
        }

        public List<AnalyticScheduledTask> GetTasks()
        {
            return _config.ChannelsConfig.SecChannels
                .SelectMany(channel => channel.SheduledTasksList.OfType<AnalyticScheduledTask>())
                .Where(IsAnalyticTask)
                .ToList();
        }

        /// <summary>
        /// Makes the given tasks the config's analytics tasks: a task stays with the channel that holds it,
        /// a new one goes to the first channel of its report (else to the config's first channel), and
        /// analytics tasks not in the list are taken off their channels.
        /// </summary>
        public void SaveTasks(List<AnalyticScheduledTask> tasks)
        {
            List<SecChannel> channels = _config.ChannelsConfig.SecChannels.ToList();
            var owners = new Dictionary<System.Guid, SecChannel>();
            foreach (SecChannel channel in channels)
            {
                foreach (AnalyticScheduledTask task in channel.SheduledTasksList.OfType<AnalyticScheduledTask>().Where(IsAnalyticTask))
                {
                    owners[task.Id] = channel;
                }

                channel.SheduledTasksList.RemoveAll(task => task is AnalyticScheduledTask analyticTask && IsAnalyticTask(analyticTask));
            }

            foreach (AnalyticScheduledTask task in tasks)
            {
                SecChannel owner;
                if (!owners.TryGetValue(task.Id, out owner))
                {
                    List<System.Guid> reportChannels = task.ReportAction?.ReportSettings?.ChannelIds ?? new List<System.Guid>();
                    owner = channels.FirstOrDefault(channel => reportChannels.Contains(channel.Id)) ?? channels.FirstOrDefault();
                }

                owner?.SheduledTasksList.Add(task);
            }
        }

        private static bool IsAnalyticTask(AnalyticScheduledTask task)
        {
            return task.AnalyticId != System.Guid.Empty;
        }
    }
}
