using Gardalor.ClientServer;

/// <summary>
/// What ClientServerModule maps ReservingService to: it keeps the saved channel states in memory; they
/// stay empty until a reserving hands channels over.
/// </summary>
public class ReservingHandler : ReservingService
{
    private readonly ServerStateSaveable _serverStates = new ServerStateSaveable();

    public override ServerStateSaveable GetServerStates()
    {
        return _serverStates;
    }
}
