namespace Gardalor.Archiving
{
    /// <summary>The media a request asks for.</summary>
    public enum MediaTypes
    {
        Video,
        Sound
    }
}
