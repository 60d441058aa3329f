using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>Sends a face command to the analyst on each of the channels off the calling thread, and gives each channel's answer.</summary>
    internal class AsyncCommandSender
    {
        private readonly IPluginClientToolSet _pluginToolSet;
        private readonly Guid _analystId;
        private readonly List<Guid> _channels;
        private readonly object _command;

        public AsyncCommandSender(IPluginClientToolSet pluginToolSet, Guid analystId, List<Guid> channels, object command)
        {
            _pluginToolSet = pluginToolSet;
            _analystId = analystId;
            _channels = channels;
            _command = command;
        }

        /// <summary>The answers by channel (a channel whose server doesn't answer is left out); a cancelled build stops before and after the send.</summary>
        public async Task<Dictionary<Guid, object>> GetFindFaceCommandResultAsync(IReportBuildingContext context)
        {
            context?.ThrowIfCancellationRequested();
            Dictionary<Guid, object> answers = await Task.Factory.StartNew(
                () => _pluginToolSet.SendChannelsCommand(_analystId, _channels, _command), TaskCreationOptions.LongRunning);
            context?.ThrowIfCancellationRequested();
            var results = new Dictionary<Guid, object>();
            foreach (KeyValuePair<Guid, object> answer in answers ?? new Dictionary<Guid, object>())
            {
                if (answer.Value != null)
                {
                    results.Add(answer.Key, answer.Value);
                }
            }

            return results;
        }
    }
}
