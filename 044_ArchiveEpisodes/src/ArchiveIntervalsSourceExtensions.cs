using Gardalor;
using Gardalor.ClientServer;

public static class ArchiveIntervalsSourceExtensions
{
    /// <summary>IsOldArchiveServer under the name some callers use.</summary>
    public static bool _eYjJOxBX4AJaKidv2TyzBHeTO6P(this ArchiveIntervalsSource source, ServerUrls serverUrls, AuthInfo authInfo)
    {
        return source.IsOldArchiveServer(serverUrls, authInfo);
    }
}
