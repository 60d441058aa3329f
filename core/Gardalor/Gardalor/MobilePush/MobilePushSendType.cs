namespace Gardalor.MobilePush
{
    /// <summary>
    /// To whom a push message goes: every device of its users on every server (ForAll), also handed to
    /// the other servers of the system (ForGroup), only this server's devices (Single), or a message
    /// from an outside service (Message).
    /// </summary>
    public enum MobilePushSendType
    {
        ForAll,
        ForGroup,
        Single,
        Message,
    }
}
