using System.Linq;
using Gardalor.Config;

/// <summary>
/// The server's reserved mode is active while it holds saved states of channels it took over.
/// </summary>
public class ServerReservingImpl : IServerReserving
{
    private readonly ReservingService _reservingService;

    public ServerReservingImpl(ReservingService reservingService)
    {
        _reservingService = reservingService;
    }

    public bool IsReservedModeActived
    {
        get { return _reservingService.GetServerStates().ChannelsStates.Any(); }
    }
}
