/// <summary>An object's descriptor (TrackedObjectInfo.Descriptor, ISimilarityMeasure); no member of it is used here.</summary>
public class ObjectDescriptor
{
}
