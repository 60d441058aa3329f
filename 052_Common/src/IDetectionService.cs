/// <summary>The object detection of the video analysis; no member of it is used here.</summary>
public interface IDetectionService
{
}
