internal abstract partial class MessageChannelBase
{
    public abstract bool IsConnected { get; }
}
