/// <summary>
/// An event of the Biostar event log, as the event stream sends it ({"Event": {...}}).
/// </summary>
public class EventMessage : BiostarEvent
{
    public string Id { get; set; }

    public string Index { get; set; }

    public string DateTime { get; set; }

    public int EventTypeCode { get; set; }

    public string DeviceId { get; set; }

    public string DeviceName { get; set; }

    public string DoorId { get; set; }

    public string DoorName { get; set; }

    public string UserId { get; set; }

    public string UserName { get; set; }

    public string UserGroupId { get; set; }

    public string UserGroupName { get; set; }
}
