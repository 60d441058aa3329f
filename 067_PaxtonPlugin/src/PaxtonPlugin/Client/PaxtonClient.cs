using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PaxtonPlugin.Settings;

namespace PaxtonPlugin.Client
{
    /// <summary>The Paxton server's object lists (doors with their groups, users, devices, operators), read with a fresh token.</summary>
    internal class PaxtonClient
    {
        private readonly PaxtonGeneralSettings _settings;

        public PaxtonClient(PaxtonGeneralSettings settings)
        {
            _settings = settings;
        }

        public Task<Doors> GetDoors() => GetAsync<Doors>("/api/v1/doors");

        public Task<List<PaxtonObject>> GetUsers() => GetAsync<List<PaxtonObject>>("/api/v1/users");

        public Task<List<PaxtonObject>> GetDevices() => GetAsync<List<PaxtonObject>>("/api/v1/devices");

        public Task<List<PaxtonObject>> GetOperators() => GetAsync<List<PaxtonObject>>("/api/v1/operators");

        private async Task<T> GetAsync<T>(string path)
        {
            string token = await PaxtonTokenProvider.GetAccessTokenAsync(_settings);
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                HttpResponseMessage response = await client.GetAsync(_settings.BaseUrl + path);
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }

    /// <summary>An object of the Paxton server: its id and name.</summary>
    internal class PaxtonObject
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
