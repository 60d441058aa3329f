using Gardalor;

/// <summary>
/// The Lanviza plug-in's log for its other assemblies (the server's event processor), which can't name
/// this assembly's LanvizaPlugin beside their own class of that name.
/// </summary>
public static class Log
{
    public static IMcLogger GetLogger()
    {
        return LanvizaPlugin.Logger;
    }
}
