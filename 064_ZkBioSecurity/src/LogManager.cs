using Gardalor;

/// <summary>
/// The ZKBio Security plug-in's log for its other assemblies (the server's event processor), which
/// can't name this assembly's ZkBioSecurityPlugin beside their own class of that name.
/// </summary>
public static class LogManager
{
    public static IMcLogger GetLogger()
    {
        return ZkBioSecurityPlugin.Logger;
    }
}
