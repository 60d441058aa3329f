namespace PeopleCounting3D.Common
{
    /// <summary>
    /// The depth map a debugging viewer asks for: as measured, or cut to the points tall enough to be a person.
    /// </summary>
    public enum DepthMapType
    {
        Raw,
        Cut
    }
}
