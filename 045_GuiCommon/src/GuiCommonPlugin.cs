/*
 * Plugin entry point whose Initialize publishes the host's logger and JSON converter as static
 * properties used by the settings and test-connection code; both stay null until the host calls
 * Initialize.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;

[Guid("559E6E88-6657-4C79-B451-4AE3193C479A")]
internal class GuiCommonPlugin : IPlugin
{
    public static IMcLogger Logger { get; set; }
    public static IJsonConverter JsonConverter { get; private set; }
    public Guid Id => new Guid("5A148159-266F-4CA2-88E2-91106EE3CF73");

    public string Name => "ExternalSystems.GuiCommon";
    public string Description => string.Empty;

    public void Initialize(IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger(Name);
        JsonConverter = host.GetJsonConverter();
    }
}
