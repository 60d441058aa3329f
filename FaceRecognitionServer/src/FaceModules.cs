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
        private static readonly Dictionary<string, Guid> Analysts = new Dictionary<string, Guid>
        {
            { "light", typeof(LightFaceAnalyst).GUID },
            { "complete", typeof(CompleteFaceAnalyst).GUID },
            { "basic", typeof(VisitorStatisticsAnalyst).GUID }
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
