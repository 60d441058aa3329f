namespace Gardalor.ClientServer.Config
{
    /// <summary>How serious a notification about the config is.</summary>
    public enum NotificationType
    {
        Error,
        /// <summary>The same value as Error, under the name the apply page uses.</summary>
        NtError = Error,
        Warning,
        Info
    }
}
