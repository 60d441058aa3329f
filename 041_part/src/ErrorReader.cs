using System.Net.Http;
using System.Threading.Tasks;

/// <summary>The face module's answer to a refused request: its status and the text it gave.</summary>
internal static class ErrorReader
{
    public static async Task<string> ReadErrorAsync(HttpResponseMessage response)
    {
        string body = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync();
        return (int)response.StatusCode + " " + response.ReasonPhrase + (string.IsNullOrEmpty(body) ? string.Empty : ": " + body);
    }
}
