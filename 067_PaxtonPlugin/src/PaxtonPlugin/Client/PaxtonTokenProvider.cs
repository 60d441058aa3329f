using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PaxtonPlugin.Settings;

namespace PaxtonPlugin.Client
{
    /// <summary>Signs in to the Paxton server's REST API and gives the bearer token of the session.</summary>
    internal static class PaxtonTokenProvider
    {
        public static async Task<string> GetAccessTokenAsync(PaxtonGeneralSettings settings)
        {
            using (var client = new HttpClient())
            {
                var form = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", settings.UserName }, { "password", settings.Password }, { "grant_type", "password" }, { "client_id", settings.ClientId }
                });
                HttpResponseMessage response = await client.PostAsync(settings.BaseUrl + "/api/v1/authorization/tokens", form);
                response.EnsureSuccessStatusCode();
                return (string)JObject.Parse(await response.Content.ReadAsStringAsync())["access_token"];
            }
        }
    }
}
