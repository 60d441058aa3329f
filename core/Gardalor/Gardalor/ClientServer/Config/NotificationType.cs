namespace Gardalor.ClientServer.Config
{
    /// <summary>How serious a notification about the config is.</summary>
    public enum NotificationType
    {
        Error,
        Warning,
        Info
    }
}
