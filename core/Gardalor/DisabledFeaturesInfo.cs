using System;

/// <summary>
/// The features a licence leaves out of the system.
/// </summary>
[Serializable]
public class DisabledFeaturesInfo
{
    public bool VideowallDisabled { get; set; }

    public bool ActionsDispatcherEnabled { get; set; }

    public bool DuplicateArchiveDisabled { get; set; }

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
}
