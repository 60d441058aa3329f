using System;

/// <summary>
/// The features a licence leaves out of the system.
/// </summary>
[Serializable]
public class DisabledFeaturesInfo : IDisabledFeaturesInfo
{
    public bool VideowallDisabled { get; set; }

    public bool ActionsDispatcherEnabled { get; set; }

    public bool DuplicateArchiveDisabled { get; set; }

    /// <summary>DuplicateArchiveDisabled under the name the archive drive settings read (the reserve copy of the archive).</summary>
    [Newtonsoft.Json.JsonIgnore]
    public bool Reserv => DuplicateArchiveDisabled;

    public bool ArchiveThinningHddDays { get; set; }

    public bool MonitoringDisabled { get; set; }

    public bool ActiveDirectoryDisabled { get; set; }

    public bool PriorityPtzDisabled { get; set; }

    public bool IgnoreAlarmDuringPlanDisabled { get; set; }

    public bool IsRestConfigurationDisabled { get; set; }

    public bool IsArchiveEpisodesDisabled { get; set; }

    public bool IsAdvancedPtzDisabled { get; set; }

    public bool IsEventsAndEpisodesTabDisabled { get; set; }

    public bool IsSignalizationDeetailsEnabled { get; set; }

    /// <summary>
    /// True when the licence leaves every feature in: then even the rights of the administrators'
    /// groups may be narrowed.
    /// </summary>
    public bool CanNotBeDisabled()
    {
        return !(VideowallDisabled || DuplicateArchiveDisabled || MonitoringDisabled || ActiveDirectoryDisabled
            || PriorityPtzDisabled || IgnoreAlarmDuringPlanDisabled || IsRestConfigurationDisabled
            || IsArchiveEpisodesDisabled || IsAdvancedPtzDisabled || IsEventsAndEpisodesTabDisabled);
    }

    public override bool Equals(object obj)
    {
        var other = obj as DisabledFeaturesInfo;
        return other != null
            && VideowallDisabled == other.VideowallDisabled
            && ActionsDispatcherEnabled == other.ActionsDispatcherEnabled
            && DuplicateArchiveDisabled == other.DuplicateArchiveDisabled
            && ArchiveThinningHddDays == other.ArchiveThinningHddDays
            && MonitoringDisabled == other.MonitoringDisabled
            && ActiveDirectoryDisabled == other.ActiveDirectoryDisabled
            && PriorityPtzDisabled == other.PriorityPtzDisabled
            && IgnoreAlarmDuringPlanDisabled == other.IgnoreAlarmDuringPlanDisabled
            && IsRestConfigurationDisabled == other.IsRestConfigurationDisabled
            && IsArchiveEpisodesDisabled == other.IsArchiveEpisodesDisabled
            && IsAdvancedPtzDisabled == other.IsAdvancedPtzDisabled
            && IsEventsAndEpisodesTabDisabled == other.IsEventsAndEpisodesTabDisabled
            && IsSignalizationDeetailsEnabled == other.IsSignalizationDeetailsEnabled;
    }

    public override int GetHashCode()
    {
        return VideowallDisabled.GetHashCode() ^ MonitoringDisabled.GetHashCode() << 1;
    }

    /// <summary>The licence leaves out archive thinning.</summary>
    public bool ArchiveThinningDisabled { get; set; }

    /// <summary>The licence lets rights be given per user group.</summary>
    public bool GroupPermissionsAvailable { get; set; }

    /// <summary>The system runs as the internet edition (cameras come through the cloud).</summary>
    public bool InternetEdition { get; set; }

    public bool IsArchiveThinningDisable() => ArchiveThinningDisabled;

    public bool IsGroupPermissionsAvailable() => GroupPermissionsAvailable;

    public bool IsInternetEdition() => InternetEdition;

    /// <summary>The licence leaves out the GIS map editor.</summary>
    public bool GisDisabled { get; set; }

    public bool IsGisDisabled() => GisDisabled;

    /// <summary>The licence leaves out the configure right of its own: the role chosen for a group gives it.</summary>
    public bool IsConfigRightDisabled { get; set; }

    /// <summary>
    /// The basic edition, whose licence leaves out the configure right: the rights editors hide the configure
    /// column and let the administrators' groups be edited too.
    /// </summary>
    public bool IsEssential() => IsConfigRightDisabled;

    public bool IsMessengerDisabled { get; set; }

    public bool IsPlansDisabled { get; set; }

    public bool AnalyticsManagementWindowDisabled { get; set; }

    /// <summary>The licence leaves out the rights of groups to servers.</summary>
    public bool MutationServerAuthenticationDisabled { get; set; }

    public bool CameraPlansDisabled { get; set; }

    public bool UserBlockingDisabled { get; set; }

    public bool UserGroupAccessDisabled { get; set; }

    public bool IsVideowallDisabled => VideowallDisabled;

    public bool IsPtzPriorityLevelDisabled => PriorityPtzDisabled;

    public bool IsArchiveEpisodeAccessLevelDisabled => IsArchiveEpisodesDisabled;

    public bool IsAdAuthenticationAvailable() => !ActiveDirectoryDisabled;

    public bool GetIsActiveDirectoryDisabled() => ActiveDirectoryDisabled;

    public bool GetIsUserBlockingDisabled() => UserBlockingDisabled;

    public bool GetIsUserGroupAccessDisabled() => UserGroupAccessDisabled;
}
