using System.Net.Http;
using System.Net.Http.Headers;
using Gardalor.Config.Services;

namespace Gardalor.Util
{
    /// <summary>Basic authorization of HTTP requests to the program's services.</summary>
    public static class HttpClientExtensions
    {
        public static void AddAuthorization(this HttpClient client, AuthInfo authInfo)
        {
            SetBasic(client, authInfo.UserName, authInfo.Password);
        }

        public static void AddAuthorization(this HttpClient client, BasicAuthorizationCredentials credentials)
        {
            SetBasic(client, credentials.Login, credentials.Password);
        }

        private static void SetBasic(HttpClient client, string login, string password)
        {
            client.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Basic", BasicAuthorizationHelper.ComposeBasicServerCredential(login, password));
        }
    }
}
