using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Util;

namespace Configurator.TabServers.Services.ArchiveEpisodes
{
    /// <summary>
    /// Класс проверки соединения с сервисом архива эпизодов. 
    /// </summary>
    public class ArchiveEpisodesConnectionChecker
    {
        private const string PingRoute = "api/v1/ping-with-auth";
        
        /// <summary>
        /// Проверить соединения с сервисом.
        /// </summary>
        /// <param name="serviceUrl">URL сервиса.</param>
        /// <param name="authInfo">Информация об аутентификации на сервере.</param>
        /// <returns>Статус код о состоянии соединения с сервером.</returns>
        public async Task<HttpStatusCode> CheckConnectionAsync(string serviceUrl, AuthInfo authInfo)
        {
            try
            {
                HttpClient client = new HttpClient();
                client.AddAuthorization(authInfo);
                var combinedUrl = UrlHelper.CombineUrl(serviceUrl, PingRoute);
                // GetAsync does not throw on 401 or 500, so those codes reach the caller and wrong
                // credentials can be told apart from a dead service.
                var response = await client.GetAsync(combinedUrl);
                return response.StatusCode;
            }
            catch (Exception)
            {
                // Any exception, such as an unreachable host or a malformed URL, is reported as
                // NotFound, indistinguishable from a real 404.
                return HttpStatusCode.NotFound;
            }
        }
    }
}
