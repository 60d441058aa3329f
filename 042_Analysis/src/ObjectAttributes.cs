/// <summary>The attributes of an object record (ObjectRecord.Attributes, TrackedObjectInfo.Objects); no member of them is used here.</summary>
public class ObjectAttributes
{
}
