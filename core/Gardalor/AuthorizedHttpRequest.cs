using Gardalor;

/// <summary>
/// An HTTP request to another server that carries the credentials of a user.
/// </summary>
public class AuthorizedHttpRequest
{
    public AuthInfo AuthInfo { get; set; }
}
