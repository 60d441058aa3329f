/// <summary>
/// The object detection: its neural-network engine is not in the parts, and nothing here calls it.
/// </summary>
public class DetectionService : IDetectionService
{
}
