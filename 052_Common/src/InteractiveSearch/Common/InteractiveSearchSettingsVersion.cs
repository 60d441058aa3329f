namespace InteractiveSearch.Common
{
    /// <summary>Which version wrote a channel's search settings; settings of before 3.5 have no version.</summary>
    public enum InteractiveSearchSettingsVersion
    {
        OlderThan3Dot5 = 0,
        Version3Dot5OrGreater = 1,
    }
}
