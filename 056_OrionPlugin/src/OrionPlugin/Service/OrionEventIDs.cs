namespace OrionPlugin.Service
{
    /// <summary>
    /// The event codes shown by name in an OrionEvent's event type field. The module names its event
    /// types itself (the event's explanation), so no code has a name of its own here: a code shows as
    /// its number.
    /// </summary>
    public enum OrionEventIDs
    {
    }
}
