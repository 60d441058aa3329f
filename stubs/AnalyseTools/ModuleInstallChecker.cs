// Stands in for the AnalyseTools neural-network runtime: tells whether a plug-in's detector module is installed.
using System;
using System.IO;

namespace AnalyseTools.NeuralNetworks
{
    public static class ModuleInstallChecker
    {
        /// <summary>
        /// A module is installed when its folder Modules\{moduleId} stands beside the program.
        /// </summary>
        public static bool IsModuleInstalled(Guid moduleId)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Modules", moduleId.ToString().ToUpperInvariant());
            return Directory.Exists(folder);
        }
    }
}
