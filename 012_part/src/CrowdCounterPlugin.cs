/*
 * Identifies the plugin to the host (Id repeats the class's Guid attribute) and, in Initialize,
 * prepares MemoryServices with the host before registering QueueCounterAnalyst as its analyst
 * type.
 */
using System.Runtime.InteropServices;
using Gardalor;
using Localization;

[Guid("0D4F85D2-1859-490C-9644-66BAFCCB814C")]
class CrowdCounterPlugin : IPlugin
{
    public System.Guid Id
    {
        get { return new System.Guid("0D4F85D2-1859-490C-9644-66BAFCCB814C"); }
    }

    public string Name
    {
        get { return Strings.Plugins.CrowdCounter.CrowdCounterPluginName; }
    }

    public string VendorName
    {
        get { return "Example Vendor"; }
        
    }

    public void Initialize(IPluginHost host)
    {
        MemoryServices.Initialize(host);

        host.RegisterAnalyst(typeof (QueueCounterAnalyst));
    }
}
