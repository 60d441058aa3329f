using System;

/// <summary>The web socket session a command came in, by the id of its request.</summary>
internal interface ISessionContext
{
    Guid GetRequestId();
}
