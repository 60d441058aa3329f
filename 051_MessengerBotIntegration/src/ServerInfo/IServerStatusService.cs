/// <summary>Whether the server has started its services.</summary>
public interface IServerStatusService
{
    bool IsReady { get; }
}
