using System;
using Gardalor;

/// <summary>
/// An assistant user waiting to hear that a person was seen: the user, the system user whose rights
/// and credentials apply and the face module the person is in. One user and module is one subscriber.
/// </summary>
internal class NotificationSubscriber
{
    public Guid UserId { get; set; }

    public AuthInfo AuthInfo { get; set; }

    public string Module { get; set; }

    public override bool Equals(object obj)
    {
        return obj is NotificationSubscriber other && other.UserId == UserId && other.Module == Module;
    }

    public override int GetHashCode()
    {
        return UserId.GetHashCode();
    }
}
