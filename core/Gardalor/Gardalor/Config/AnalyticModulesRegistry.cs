using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>
    /// The video analytics modules the program knows, by id. The program registers each module it
    /// loads; a module's scheduled tasks and reports name it by its id.
    /// </summary>
    public class AnalyticModulesRegistry
    {
        private static readonly AnalyticModulesRegistry Instance = new AnalyticModulesRegistry();

        public static AnalyticModulesRegistry GetInstance()
        {
            return Instance;
        }

        public Dictionary<Guid, AnalyticModule> ModulesById { get; } = new Dictionary<Guid, AnalyticModule>();

        public void Register(AnalyticModule module)
        {
            ModulesById[module.Id] = module;
        }
    }
}
