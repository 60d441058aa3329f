/// <summary>
/// The object tracking: its engine is not in the parts, and nothing here calls it.
/// </summary>
public class TrackingService : ITrackingService
{
}
