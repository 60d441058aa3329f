using System;

namespace Gardalor.ClientServer.Messenger
{
    /// <summary>
    /// A chat message between the users of the client programs.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class Message
    {
        public Guid Id { get; set; }

        public string Text { get; set; }
    }
}
