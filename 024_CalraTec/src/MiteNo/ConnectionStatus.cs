using Macroscop.MiteNo.CalraTec;

namespace MiteNo
{
    /// <summary>
    /// RusGuard connection status.
    /// </summary>
    internal enum ConnectionStatus
    {
        #region Enum members      

        /// <summary>
        /// Unknown status.
        /// </summary>
        [System.ComponentModel.Description("")]
        InitialUnknown,

        /// <summary>
        /// Server is able to connect.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.RusGuard.Settings.GeneralSettingsTab.ConnectionOk")]
        Ok,

        /// <summary>
        /// Server is unable to connect.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.RusGuard.Settings.GeneralSettingsTab.CantConnect")]
        CantConnect,

        /// <summary>
        /// Server is unable to connect because of incorrect login/password.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.RusGuard.Settings.GeneralSettingsTab.WrongCredentials")]
        WrongCredentials,

        /// <summary>
        /// Server is reachable but the protocol is wrong. The Description holds a resource key for
        /// the settings page text, not the text itself, so renaming a member is safe but changing a
        /// key leaves the status without its label. InitialUnknown has an empty key and shows no
        /// text.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.RusGuard.Settings.GeneralSettingsTab.WrongProtocol")]
        WrongProtocol,

        /// <summary>
        /// Unknown error has occured.
        /// </summary>
        [System.ComponentModel.Description("Plugins.Integration.RusGuard.Settings.GeneralSettingsTab.UnknownError")]
        UnknownError

        #endregion
    }
}
