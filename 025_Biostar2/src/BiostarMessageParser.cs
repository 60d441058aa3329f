using System;
using Biostar;
using Localization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Reads the messages of the Biostar event stream.
/// </summary>
public static class BiostarMessageParser
{
    /// <summary>
    /// False when the text is no JSON object; an object with an "Event" gives an EventMessage, any
    /// other object a plain BiostarEvent.
    /// </summary>
    public static bool TryParse(string json, out BiostarEvent biostarEvent)
    {
        biostarEvent = null;
        JObject root;
        try
        {
            // Times stay as the server wrote them.
            using (var reader = new JsonTextReader(new System.IO.StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                root = JObject.Load(reader);
            }
        }
        catch (JsonReaderException)
        {
            return false;
        }

        JToken eventToken = root["Event"];
        if (eventToken == null)
        {
            biostarEvent = new BiostarEvent();
            return true;
        }

        biostarEvent = new EventMessage
        {
            Id = (string)eventToken["id"],
            Index = (string)eventToken["index"],
            DateTime = (string)eventToken["datetime"],
            EventTypeCode = (int?)eventToken.SelectToken("event_type_id.code") ?? 0,
            DeviceId = (string)eventToken.SelectToken("device_id.id"),
            DeviceName = (string)eventToken.SelectToken("device_id.name"),
            DoorId = (string)eventToken.SelectToken("door_id[0].id"),
            DoorName = (string)eventToken.SelectToken("door_id[0].name"),
            UserId = (string)eventToken.SelectToken("user_id.user_id"),
            UserName = (string)eventToken.SelectToken("user_id.name"),
            UserGroupId = (string)eventToken.SelectToken("user_group_id.id"),
            UserGroupName = (string)eventToken.SelectToken("user_group_id.name")
        };
        return true;
    }

    /// <summary>
    /// Parses a received message and logs what it is: an event with its type, device, door and user,
    /// another message, or text that could not be read.
    /// </summary>
    public static bool LogMessageReceived(string json, out BiostarEvent biostarEvent)
    {
        if (!TryParse(json, out biostarEvent))
        {
            BiostarPlugin.Logger.LogDebug("Can't parse Json message:\r\n" + json);
            return false;
        }

        if (!(biostarEvent is EventMessage message))
        {
            BiostarPlugin.Logger.LogDebug("Received unknown entity:\r\n" + json);
            return true;
        }

        string eventType = Enum.IsDefined(typeof(BiostarEventType), message.EventTypeCode)
            ? ((BiostarEventType)message.EventTypeCode).GetLocalizedDescription()
            : Strings.Plugins.Integration.Biostar2.EventTypes.UNKNOWN_EVENT;
        BiostarPlugin.Logger.LogInfo($"Event {message.EventTypeCode} ({eventType}) at {message.DateTime}: device {message.DeviceId} {message.DeviceName}, door {message.DoorId} {message.DoorName}, user {message.UserId} {message.UserName}");
        return true;
    }
}
