/*
 * Plugin entry point. When the host initializes it, it stores a logger and a JSON converter in
 * static properties for the rest of the assembly to use. Both stay null until Initialize runs, and
 * ObjectConversionHelper depends on JsonConverter.
 */
using System;
using System.Runtime.InteropServices;

[Guid("66E9A633-A100-4C66-A13E-BECE2FF9A23D")]
internal class ExternalSystemsCommonPlugin : Gardalor.IPlugin
{
    public Guid Id => new Guid("{A17B445A-7473-4DD0-BAB1-E007553F60A4}");

    public string Name => "ExternalSystems.Common";

    public string Description => string.Empty;

    public void Initialize(Gardalor.IPluginHost host)
    {
        Logger = host.GetLogManager().GetLogger("ExternalSystems.Common");
        JsonConverter = host.GetJsonConverter();
    }

    public static Gardalor.IMcLogger Logger { get; set; }

    public static Gardalor.IJsonConverter JsonConverter { get; private set; }
}
