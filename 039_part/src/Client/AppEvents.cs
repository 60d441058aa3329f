using System;

/// <summary>The client application's life events, for the parts that listen.</summary>
internal static class AppEvents
{
    public static event Action<AppEventType> ApplicationEvent;

    public static event Action<ExitingReason> ApplicationExiting;

    public static void Raise(AppEventType eventType)
    {
        ApplicationEvent?.Invoke(eventType);
    }

    public static void FireApplicationExiting(ExitingReason reason)
    {
        ApplicationExiting?.Invoke(reason);
    }
}
