using System;

namespace Gardalor.MessengerBotIntegration.DataTransferObject
{
    /// <summary>A channel of the system as the bot service shows it to its users.</summary>
    public class MessengerChannel
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool IsDisabled { get; set; }
    }
}
