/*
 * Lists the outcomes a connection test can report, from not yet run through in progress to success
 * or one of four failure kinds. Each member's Description attribute holds a dotted key string
 * rather than display text.
 */
namespace Lanviza.Client.Settings.GeneralSettings
{
    /// <summary>
    /// Member order fixes the underlying values, 0 for NotTested through 6 for UnknownError, so a
    /// default value reads as NotTested.
    /// </summary>
    enum ConnectionTestStatus
    {
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.NotTested")]
        NotTested,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.InProgress")]
        InProgress,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.TestSuccessful")]
        TestSuccessful,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.NoConnection")]
        NoConnection,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.FtpUnauthorized")]
        FtpUnauthorized,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.Timeout")]
        Timeout,
        [System.ComponentModel.Description("Plugins.Integration.Lanviza.Settings.ConnectionTestStatus.UnknownError")]
        UnknownError,
    }
}
