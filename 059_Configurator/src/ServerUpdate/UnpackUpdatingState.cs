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
        /// <summary>No error: the value of a cancelled unpack, which is not reported.</summary>
        None = Cancelled,
        NoError = Cancelled,
        IncorrectCommonInstaller,
        IncorrectProductType,
        UnknownError
    }
}
