/// <summary>
/// Holds one shared integer constant, DefaultValue, set to four.
/// </summary>
internal static class MiscConstants
{
    public const int DefaultValue = 4;
}
