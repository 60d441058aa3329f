/// <summary>The features a licence leaves out of the system, as the settings pages ask for them.</summary>
public interface IDisabledFeaturesInfo : IDisabledCameraFeaturesReadonlyInfo
{
    bool IsArchiveThinningDisable();

    bool IsConfigRightDisabled { get; }

    bool IsMessengerDisabled { get; }

    bool IsPlansDisabled { get; }

    bool AnalyticsManagementWindowDisabled { get; }

    bool MutationServerAuthenticationDisabled { get; }

    bool CameraPlansDisabled { get; }

    bool IsVideowallDisabled { get; }

    bool IsPtzPriorityLevelDisabled { get; }

    bool IsArchiveEpisodeAccessLevelDisabled { get; }

    bool IsAdAuthenticationAvailable();

    bool IsEssential();
}
