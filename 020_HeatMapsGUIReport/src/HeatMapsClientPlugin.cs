using System.Runtime.InteropServices;
using Gardalor;

namespace HeatMaps.GUI.Report
{
    /// <summary>The heat maps plug-in's client side: it offers the heat maps report.</summary>
    [Guid("27285848-105D-4417-9031-15E49813AEDB")]
    internal class HeatMapsClientPlugin : IPlugin
    {
        public string Name => Localization.Strings.Plugins.HeatMaps.HeatMapPluginName;

        public void Initialize(IPluginHost host)
        {
            host.RegisterReport(typeof(HeatMapsReport));
        }
    }
}
