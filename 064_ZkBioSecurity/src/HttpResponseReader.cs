/*
 * Checks HTTP replies. EnsureJsonResponseAsync first requires the exact media type, then parses
 * the body as an ApiResponse. An empty body passes without a check.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

internal static class HttpResponseReader
{
	public static async Task EnsureJsonResponseAsync(HttpResponseMessage response)
	{
		EnsureMediaType(response, "application/json");
		await ReadApiResponseAsync(response);
	}

	public static async Task ReadApiResponseAsync(HttpResponseMessage response)
	{
		string responseContent = await response.Content.ReadAsStringAsync();
		if (string.IsNullOrEmpty(responseContent))
			return;

		ApiResponse result = JsonConvert.DeserializeObject<ApiResponse>(responseContent);
		// Code "0" passes, while "-3" or "ok" throws with text like "(-3) message ".
		if (!int.TryParse(result.Code, out int code) || code < 0)
			throw new ZkBioServiceException($"({result.Code}) {result.Message} ");
	}

	public static void EnsureMediaType(HttpResponseMessage response, string mediaType)
	{
		string actualMediaType = response.Content.Headers.ContentType?.MediaType;
		// The comparison is ordinal and case-sensitive. A missing Content-Type header gives null
		// and throws with an empty message.
		if (!string.Equals(actualMediaType, mediaType))
		{
			throw new LoginSessionException(actualMediaType ?? "");
		}
	}
}
