using System.Net.Http;
using System.Net.Security;

namespace Gardalor.GUI.Security
{
    /// <summary>The handler of the program's HttpClients: server certificates are checked by BaseController (set at the start).</summary>
    public class MyHttpClientHandler : HttpClientHandler
    {
        public MyHttpClientHandler()
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                BaseController?.ValidateServerCertificate(request, certificate, chain, errors) ?? errors == SslPolicyErrors.None;
        }

        public static HttpRequestsController BaseController { get; set; }
    }
}
