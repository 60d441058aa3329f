using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor;

namespace FaceRecognition.Client.Common
{
    /// <summary>The face analysts' ids (their client classes' Guids) and what the client asks of the channels they run on.</summary>
    internal static class ClientFaceUtils
    {
        public static readonly Guid CompleteAnalystId = new Guid("F5F3730A-715B-402D-A660-EAAE2832A613");
        public static readonly Guid LightAnalystId = new Guid("74C3C7B3-21CC-440d-9AE4-8A041EADC240");
        public static readonly Guid VisitorStatisticsId = new Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");

        /// <summary>The channels the analyst is set on, in the order of the configuration.</summary>
        public static List<Guid> GetFaceAnalystChannels(IPluginClientToolSet pluginToolSet, Guid analystId)
        {
            return pluginToolSet.ConfigReader.GetChannels().Where(channel => channel.AttachedAnalysts.Contains(analystId)).Select(channel => channel.Id).ToList();
        }

        /// <summary>The length of one bar of the visitors report for the chosen time step (a month counts as 31 days).</summary>
        public static TimeSpan UpdateSelectedTimeStepAndInterval(SelectedTimeStep timeStep)
        {
            switch (timeStep)
            {
                case SelectedTimeStep.Hours:
                    return TimeSpan.FromHours(1);
                case SelectedTimeStep.Days:
                    return TimeSpan.FromDays(1);
                case SelectedTimeStep.Week:
                    return TimeSpan.FromDays(7);
                default:
                    return TimeSpan.FromDays(31);
            }
        }
    }
}
