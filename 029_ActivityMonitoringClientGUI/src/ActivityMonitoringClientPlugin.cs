using System.Runtime.InteropServices;
using ActivityMonitoring.Client.GUI.Report;
using Gardalor;

namespace ActivityMonitoring.Client.GUI
{
    /// <summary>The staff activity plug-in's client side: it offers the staff activity report.</summary>
    [Guid("E86A291C-7D05-45F2-AA5C-30065CB92B61")]
    internal class ActivityMonitoringClientPlugin : IPlugin
    {
        public string Name => Localization.Strings.Plugins.ActivityMonitoring.PluginName;

        public void Initialize(IPluginHost host)
        {
            host.RegisterReport(typeof(StaffActivityReport));
        }
    }
}
