namespace Gardalor.Config
{
    /// <summary>One messenger of a bot user and the state of its invitation.</summary>
    public class MessengerItem
    {
        public MessengersChannelType MessengerType { get; set; }

        public MessengerState State { get; set; }
    }
}
