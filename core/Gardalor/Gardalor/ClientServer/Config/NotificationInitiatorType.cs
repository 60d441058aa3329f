namespace Gardalor.ClientServer.Config
{
    /// <summary>What part of the config a notification is about.</summary>
    public enum NotificationInitiatorType
    {
        System,
        Server,
        Channel,
        Configurator
    }
}
