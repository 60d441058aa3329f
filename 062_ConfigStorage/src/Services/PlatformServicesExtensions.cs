using Gardalor.ClientServer;

/// <summary>The platform's services the config storage takes from PlatformServices.</summary>
internal static class PlatformServicesExtensions
{
    public static PlatformInfoProvider CreatePlatformInfoProvider(this PlatformServices platformServices)
    {
        return new PlatformInfoProvider();
    }

    public static IServerTimeAdjuster GetTimeProvider(this PlatformServices platformServices)
    {
        return new ServerTimeAdjuster();
    }
}
