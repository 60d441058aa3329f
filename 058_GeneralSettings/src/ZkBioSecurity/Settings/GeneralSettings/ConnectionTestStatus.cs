/*
 * Lists the possible states of a connection test, each tied through a Description attribute to a
 * localization key from which a UI can show the status text. NotTested is the first member, so it
 * is the default value of the enum.
 */
using System.ComponentModel;

namespace ZkBioSecurity.Settings.GeneralSettings
{
    enum ConnectionTestStatus
    {
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.NotTested")]
        NotTested,
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.InProgress")]
        InProgress,
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.TestSuccessful")]
        TestSuccessful,
        [Description("Plugins.Integration.Biostar2.Settings.ConnectionTestStatus.HttpUnauthorized")]
        HttpUnauthorized,
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.NoConnection")]
        NoConnection,
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.Timeout")]
        Timeout,
        [Description("Plugins.Integration.ZkBioSecurity.Settings.ConnectionTestStatus.UnknownError")]
        UnknownError
    }
}
