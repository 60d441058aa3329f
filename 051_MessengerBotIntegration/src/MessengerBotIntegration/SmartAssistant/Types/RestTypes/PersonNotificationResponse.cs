using System;
using System.Collections.Generic;

namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes
{
    /// <summary>The notice to the assistant's users that a person they asked about was seen, with the snapshot as Base64.</summary>
    public class PersonNotificationResponse
    {
        public Guid ServerId { get; set; }

        public List<Guid> UsersToNotification { get; set; }

        public Guid CameraId { get; set; }

        public string CameraName { get; set; }

        public Guid PersonId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Patronymic { get; set; }

        public string PhotoBase64 { get; set; }

        public DateTime DateTime { get; set; }

        public string EventType { get; set; }
    }
}
