namespace Configurator.ServerUpdate
{
    /// <summary>
    /// Cancelling is a transition state between Updating and Idle.
    /// </summary>
    internal enum UnpackUpdatingState
    {
        Idle,
        Updating,
        Cancelling
    }

    internal enum UnpackUpdatingError
    {
        /// <summary>
        /// Cancelled is zero, so a default value reads as a cancelled unpack and not as a failure.
        /// </summary>
        Cancelled = 0,
        IncorrectCommonInstaller,
        IncorrectProductType,
        UnknownError
    }
}
