namespace GUISDK.GuiEngine
{
    /// <summary>The colours of a presented window.</summary>
    public enum WindowPresenterColorScheme
    {
        OnWhite,
        WhiteBackground,
        Light,
        Default,
        Standart
    }
}
