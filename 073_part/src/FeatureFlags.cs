/*
 * Supplies feature switches through IFeatureFlags. Every property returns a constant true, so each
 * gated capability, from archive viewing to remote access, is reported as enabled without reading
 * any configuration.
 */
using Gardalor;

/// <summary>
/// The container resolves IFeatureFlags to this class, so every consumer sees these same constant
/// values.
/// </summary>
public class FeatureFlags : IService, IFeatureFlags
{
    public bool AllowViewArchive
    {
        get { return true; }
    }

    public bool AllowExport
    {
        get { return true; }
    }

    public bool AllowPtzControl
    {
        get { return true; }
    }

    public bool AllowAudio
    {
        get { return true; }
    }

    public bool AllowMultiMonitor
    {
        get { return true; }
    }

    public bool AllowAnalytics
    {
        get { return true; }
    }

    public bool AllowReports
    {
        get { return true; }
    }

    public bool AllowUserManagement
    {
        get { return true; }
    }

    public bool AllowPlanEditing
    {
        get { return true; }
    }

    public bool AllowEventLog
    {
        get { return true; }
    }

    public bool AllowNotifications
    {
        get { return true; }
    }

    public bool AllowRemoteAccess
    {
        get { return true; }
    }
}
