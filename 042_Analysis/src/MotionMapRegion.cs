/// <summary>The motion map region an object was made on (TrackedObjectInfo.Region); no member of it is used here.</summary>
public class MotionMapRegion
{
}
