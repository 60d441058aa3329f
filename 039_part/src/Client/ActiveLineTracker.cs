using System;

/// <summary>The line (client session on the servers) the client works on; empty when signed out.</summary>
internal static class ActiveLineTracker
{
    public static Guid ActiveLineId { get; private set; }

    public static void SetActiveLine(Guid lineId)
    {
        ActiveLineId = lineId;
    }

    public static void Reset()
    {
        ActiveLineId = Guid.Empty;
    }
}
