using System;
using Gardalor.Config;

/// <summary>Whether the local server runs channels of a failed server (its reserved mode), as its last info said.</summary>
public class ServerReservation : IServerReserving, IDisposable
{
    public bool IsReservedModeActived { get; set; }

    public void Dispose()
    {
        IsReservedModeActived = false;
    }
}
