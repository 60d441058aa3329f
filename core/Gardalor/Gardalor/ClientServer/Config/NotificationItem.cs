namespace Gardalor.ClientServer.Config
{
    /// <summary>
    /// One line of the configurator's table of errors and warnings: how serious it is, what part of
    /// the config raised it, where it comes from and its text.
    /// </summary>
    public class NotificationItem
    {
        private string _notification;

        public NotificationItem(NotificationType notificationType, NotificationInitiatorType initiatorType, string notification)
            : this(notificationType, initiatorType, string.Empty, notification)
        {
        }

        public NotificationItem(NotificationType notificationType, NotificationInitiatorType initiatorType, string source, string notification)
        {
            NotificationType = notificationType;
            InitiatorType = initiatorType;
            Source = source;
            _notification = notification;
        }

        public NotificationType NotificationType { get; }

        public NotificationInitiatorType InitiatorType { get; }

        /// <summary>What the notification is about (a server or channel name), or empty.</summary>
        public string Source { get; }

        /// <summary>The text, as the table shows it.</summary>
        public string Notification
        {
            get { return _notification; }
        }

        /// <summary>How serious the notification is (hides object.GetType, as the table reads it).</summary>
        public new NotificationType GetType()
        {
            return NotificationType;
        }

        public string GetNotification()
        {
            return _notification;
        }

        public void SetNotification(string notification)
        {
            _notification = notification;
        }
    }
}
