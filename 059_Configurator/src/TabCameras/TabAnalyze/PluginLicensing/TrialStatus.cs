namespace Configurator.TabCameras.TabAnalyze.PluginLicensing
{
    /// <summary>
    /// Values are explicit and ordered by lifecycle: not available, activatable, active, close to
    /// expiry.
    /// </summary>
    internal enum TrialStatus
    {
        // if condition not correct
        Unavailable = 0,
        // if trial can be activated or not all trials available for activation yet
        AvailableToActivate = 1, 
        // if activated and trial period can be more 7 days
        Activated = 2, 
        // if activated and trial period is only open 7 days
        AlmostExpired = 3 
    }
}
