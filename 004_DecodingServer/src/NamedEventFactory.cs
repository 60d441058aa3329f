using System.Threading;

/// <summary>Named auto-reset events shared by the sides of a shared memory.</summary>
internal static class NamedEventFactory
{
    public static EventWaitHandle Create(string name, bool initialState)
    {
        return new EventWaitHandle(initialState, EventResetMode.AutoReset, name);
    }

    /// <summary>WaitHandleCannotBeOpenedException when no side made it.</summary>
    public static EventWaitHandle Open(string name)
    {
        return EventWaitHandle.OpenExisting(name);
    }
}
