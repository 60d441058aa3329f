namespace GUISDK.GuiEngine
{
    /// <summary>The colours of a presented window.</summary>
    public enum WindowPresenterColorScheme
    {
        OnWhite,
        WhiteBackground,
        Light,
        Default,
        Standart,
        /// <summary>The scenario dialogs' colours.</summary>
        LessBlueMoreWhite,
        /// <summary>The analytics settings dialogs' colours.</summary>
        Outlook2k,
        /// <summary>The scenario action editor's colours.</summary>
        ActionEdit,
        /// <summary>The colours of the dialogs that edit many cameras at once.</summary>
        Engine,
        Blue,
        Outlook,
        LightButton,
        Dark,
        BrirarelSystemColorScheme
    }
}
