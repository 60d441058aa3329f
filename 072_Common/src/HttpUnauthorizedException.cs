/// <summary>
/// The external system refused the credentials (HTTP 401).
/// </summary>
public class HttpUnauthorizedException : ExternalSystemException
{
    public HttpUnauthorizedException(string message) : base(message)
    {
    }
}
