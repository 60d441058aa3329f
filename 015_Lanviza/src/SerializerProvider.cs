using Gardalor;

/// <summary>
/// The Lanviza plug-in's JSON converter and log for its settings dialog (another assembly, with a
/// LanvizaPlugin of its own).
/// </summary>
public static class SerializerProvider
{
    public static IJsonConverter GetSerializer()
    {
        return LanvizaPlugin.JsonConverter;
    }

    public static IMcLogger GetLogger()
    {
        return LanvizaPlugin.Logger;
    }
}
