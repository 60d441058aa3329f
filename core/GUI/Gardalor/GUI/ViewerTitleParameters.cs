namespace Gardalor.GUI
{
    public class ViewerTitleParameters : IViewerTitleParameters
    {
        public CaptionParameters CaptionParameters { get; set; } = new CaptionParameters();

        public ViewerTitleInfoType TitleInfoType { get; set; }

        public void SetInfoType(ViewerTitleInfoType titleInfoType)
        {
            TitleInfoType = titleInfoType;
        }
    }
}
