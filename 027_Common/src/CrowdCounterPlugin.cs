/*
 * Plugin entry point that reports a fixed identity, a localized name and a video system name.
 * Initialize first stores the host's services in PluginHostServices and then registers the three
 * queue count event types with the host.
 */
using System;
using Gardalor;

[System.Runtime.InteropServices.Guid("b2cf10dc-70e2-49a8-a88e-4dada259e575")]
class CrowdCounterPlugin : IPlugin
{
    #region IPlugin Members

    public Guid Id
    {
        // Returns the same literal as the Guid attribute on the class, so both identifiers agree.
        get { return new Guid("b2cf10dc-70e2-49a8-a88e-4dada259e575"); }
    }

    public string Name
    {
        get { return Localization.Strings.Plugins.CrowdCounter.CrowdCounterPluginName; }
    }

    public string VideoSystemName
    {
        get { return "Macroscop"; }
    }

    public void Initialize(IPluginHost host)
    {
        PluginHostServices.InitializeHostServices(host);

        //регистрация типов событий
        host.RegisterExternalEvent(typeof(QueueCounter.Common.QueueCountEvent));
        host.RegisterExternalEvent(typeof(QueueCounter.Common.QueueCountAlertEvent));
        host.RegisterExternalEvent(typeof(QueueCounter.Common.QueueCountVisEvent));
    }

    #endregion
}
