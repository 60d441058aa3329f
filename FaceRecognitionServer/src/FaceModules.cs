using System;
using System.Collections.Generic;
using System.Linq;
using FaceRecognition.Settings;
using Gardalor;

namespace FaceRecognition.Server
{
    /// <summary>
    /// The server's face modules: the face REST API names a module ("light", "complete", "basic"), a channel
    /// the module's analyst (the light, complete and visitor statistics analysts); each module keeps its own
    /// groups and persons in the face database, where its analyst's general settings put it.
    /// </summary>
    internal static class FaceModules
    {
        public static readonly Guid LightAnalystId = new Guid("74C3C7B3-21CC-440D-9AE4-8A041EADC240");
        public static readonly Guid CompleteAnalystId = new Guid("F5F3730A-715B-402D-A660-EAAE2832A613");
        public static readonly Guid VisitorStatisticsAnalystId = new Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B");

        private static readonly Dictionary<string, Guid> Analysts = new Dictionary<string, Guid>
        {
            { "light", LightAnalystId },
            { "complete", CompleteAnalystId },
            { "basic", VisitorStatisticsAnalystId }
        };

        public static bool TryGetAnalystId(string module, out Guid analystId)
        {
            return Analysts.TryGetValue(module ?? string.Empty, out analystId);
        }

        /// <summary>The face database of the analyst's module.</summary>
        public static FaceDatabase OpenDatabase(IPluginsConfigReader config, Guid analystId)
        {
            string module = Analysts.First(pair => pair.Value == analystId).Key;
            return new FaceDatabase(module, config.FindGeneralPluginSettings(analystId) as GeneralSettings);
        }
    }
}
