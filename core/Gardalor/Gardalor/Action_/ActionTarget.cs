namespace Gardalor.Action_
{
    /// <summary>Where an action may run: on the server, on a client, or on either.</summary>
    public enum ActionTarget
    {
        Server,
        Client,
        All
    }
}
