namespace Dalledor.Imaging
{
    /// <summary>When an overlay of a video window shows: never, on request (mouse over), always.</summary>
    public enum OverlayVisibility
    {
        Never,
        Request,
        Always
    }
}
