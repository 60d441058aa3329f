/// <summary>The object tracking of the video analysis; no member of it is used here.</summary>
public interface ITrackingService
{
}
