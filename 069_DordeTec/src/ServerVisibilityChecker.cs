/// <summary>Whether the shell still asks the server about itself: until Stop (the shell closes).</summary>
public static class ServerVisibilityChecker
{
    private static volatile bool _stopped;

    public static bool IsServerVisible()
    {
        return !_stopped;
    }

    public static void Stop()
    {
        _stopped = true;
    }
}
