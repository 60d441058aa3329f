namespace Gardalor
{
    /// <summary>
    /// The content of the client's main window: ClientRun starts it once the window is shown, ClientClose
    /// ends it.
    /// </summary>
    public interface IClientWindowContent
    {
        void ClientRun();

        void ClientClose(ClientCloseReason reason, ClientCloseOptions options);
    }
}
