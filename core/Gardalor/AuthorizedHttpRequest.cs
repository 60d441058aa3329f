using Gardalor;

/// <summary>
/// An HTTP request to another server that carries the credentials of a user.
/// </summary>
public class AuthorizedHttpRequest
{
    private readonly System.Collections.Specialized.NameValueCollection _headers = new System.Collections.Specialized.NameValueCollection();

    public AuthInfo AuthInfo { get; set; }

    /// <summary>POSTs the content to the URL under the request's credentials.</summary>
    public System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> PostAsync(string url, System.Net.Http.HttpContent content)
    {
        return AuthorizationHelper.PostAsync(this, url, content);
    }

    /// <summary>Headers every request made with it carries.</summary>
    public System.Collections.Specialized.NameValueCollection GetHeaders()
    {
        return _headers;
    }
}
