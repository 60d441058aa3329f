namespace Gardalor.NewArchive
{
    /// <summary>The media of a recording; its number starts the name of the recording's media folder.</summary>
    public enum MediaTypes
    {
        Video = 0,
        Audio = 1,
    }
}
