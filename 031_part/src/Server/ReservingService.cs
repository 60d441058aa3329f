using Gardalor.ClientServer;

/// <summary>
/// The server's reserving: the saved analysis states of the channels it runs for another server.
/// </summary>
public abstract class ReservingService
{
    public abstract ServerStateSaveable GetServerStates();
}
