/*
 * Holds the single string read from the "token" field of a JSON response.
 */
using Newtonsoft.Json;

internal class AuthTokenDto
{
    [JsonProperty("token")]
    public string Token { get; set; }
}
