namespace Gardalor.GUI
{
    /// <summary>What a viewer's title shows and in what font.</summary>
    public interface IViewerTitleParameters
    {
        CaptionParameters CaptionParameters { get; }

        ViewerTitleInfoType TitleInfoType { get; }
    }
}
