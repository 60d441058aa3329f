namespace Gardalor.ClientServer
{
    /// <summary>
    /// Tells the server's parts what state the server is in.
    /// </summary>
    public class ServerStatesManager
    {
        public ServerStates GetServerState()
        {
            return GlobalSettings.GetCurrentServerState();
        }
    }
}
