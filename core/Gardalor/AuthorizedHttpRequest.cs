using Gardalor;

/// <summary>
/// An HTTP request to another server that carries the credentials of a user.
/// </summary>
public class AuthorizedHttpRequest
{
    private readonly System.Collections.Specialized.NameValueCollection _headers = new System.Collections.Specialized.NameValueCollection();

    public AuthInfo AuthInfo { get; set; }

    /// <summary>Headers every request made with it carries.</summary>
    public System.Collections.Specialized.NameValueCollection GetHeaders()
    {
        return _headers;
    }
}
