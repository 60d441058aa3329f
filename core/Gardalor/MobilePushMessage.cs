using System;
using System.Collections.Generic;
using Gardalor.Config;

/// <summary>
/// A push message about an event: the text, the channel and time, and the users it goes to.
/// </summary>
[Serializable, GardalorSerializable]
public class MobilePushMessage
{
    public List<User> UsersToSend { get; set; } = new List<User>();

    public string MessageToSend { get; set; }

    public Guid ChannelId { get; set; }

    public string ChannelName { get; set; }

    public DateTime DateTime { get; set; }

    public Guid EventType { get; set; }

    public Guid ServerId { get; set; }

    /// <summary>Who caused the message.</summary>
    public string InitiatorName { get; set; }
}
