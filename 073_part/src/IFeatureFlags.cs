/// <summary>
/// The features the product edition allows.
/// </summary>
public interface IFeatureFlags
{
    bool AllowViewArchive { get; }

    bool AllowExport { get; }

    bool AllowPtzControl { get; }

    bool AllowAudio { get; }

    bool AllowMultiMonitor { get; }

    bool AllowAnalytics { get; }

    bool AllowReports { get; }

    bool AllowUserManagement { get; }

    bool AllowPlanEditing { get; }

    bool AllowEventLog { get; }

    bool AllowNotifications { get; }

    bool AllowRemoteAccess { get; }
}
