/// <summary>
/// Plugin entry point; its only setup step registers the event processor type with the host.
/// </summary>
[System.Runtime.InteropServices.Guid("611D1426-E27A-41C4-A555-CD9427598F08")]
[Gardalor.PluginGUILocalizedNameAttribute("Plugins.Integration.Lanviza.PluginName")]
internal class LanvizaPlugin : Gardalor.IPlugin
{
    public System.Guid Id { get; } = new System.Guid("EC37AD76-46E0-4BAC-A0AB-75962192EF1B");

    public string Name { get; } = "Plugins.Integration.Lanviza.PluginName";

    public string Description { get; } = string.Empty;

    public void Initialize(Gardalor.IPluginHost host)
    {
        // Passes the type itself, not an instance.
        host.RegisterEventProcessor(typeof(LanvizaEventProcessor));
    }
}
