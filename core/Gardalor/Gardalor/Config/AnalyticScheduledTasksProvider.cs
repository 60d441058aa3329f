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
                .Where(task => task.AnalyticId != System.Guid.Empty)
                .ToList();
        }
    }
}
