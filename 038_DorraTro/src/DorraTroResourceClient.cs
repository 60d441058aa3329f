/*
 * Reads JSON resources through an HttpTransport and deserializes them with Newtonsoft.Json.
 * GetResourceAsync fetches a single object. GetAllPagesAsync walks a paged endpoint by calling
 * GetPartAsync with page numbers 1, 2, 3 and so on, each asking for PageSize rows. It concatenates
 * each page's Rows until a page comes back short. In both paths a JsonReaderException is rethrown
 * as ResponseFormatException carrying the raw response text.
 */
using Newtonsoft.Json;
using DorraTro;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public class DorraTroResourceClient
{
    /// <summary>
    /// Rows requested per page, and also the threshold that marks the last page.
    /// </summary>
    private const int PageSize = 10;

    private readonly HttpTransport _httpTransport;

    public DorraTroResourceClient(HttpTransport httpClientWrapper)
    {
        _httpTransport = httpClientWrapper;
    }

    public async Task<T> GetResourceAsync<T>(string relativePath, CancellationToken cancellationToken)
    {
        // No query parameters are sent here; only the trailing '?' is appended.
        var url = relativePath + "?";
        var jsonResponse = await _httpTransport.GetContentAsync(url, cancellationToken);
        try
        {
            return JsonConvert.DeserializeObject<T>(jsonResponse);
        }
        catch (JsonReaderException ex)
        {
            throw new ResponseFormatException(jsonResponse, ex);
        }
    }

    public async Task<List<T>> GetAllPagesAsync<T>(string relativePath, Dictionary<string, string> optionalParameters, CancellationToken cancellationToken)
    {
        var result = new List<T>();
        var partNumber = 1;
        do
        {
            cancellationToken.ThrowIfCancellationRequested();
            var parts = await GetPartAsync<T>(relativePath, partNumber, PageSize, optionalParameters, cancellationToken);
            result.AddRange(parts);
            // With 23 items, the pages return 10, 10 and 3, and the third page stops the loop.
            // With exactly 20 items, a third request returns 0 rows before the loop stops.
            if (parts.Count < PageSize)
            {
                break;
            }
            partNumber++;
        }
        while (true);
        return result;
    }

    private async Task<List<T>> GetPartAsync<T>(
        string relativePath,
        int partNumber,
        int entityCount,
        Dictionary<string, string> optionalParameters,
        CancellationToken cancellationToken)
    {
        var parameters = new Dictionary<string, string>();
        parameters["rows"] = $"{entityCount}";
        parameters["page"] = $"{partNumber}";
        // rows and page are set first, so an optional parameter with the same key overrides them.
        foreach (var kvp in optionalParameters)
        {
            parameters[kvp.Key] = kvp.Value;
        }

        string parametersString;
        // FormUrlEncodedContent percent-encodes each key and value and joins them as key=value
        // pairs separated by '&'.
        using (var content = new FormUrlEncodedContent(parameters))
        {
            parametersString = await content.ReadAsStringAsync();
        }

        var url = $"{relativePath}?{parametersString}";

        var jsonResponse = await _httpTransport.GetContentAsync(url, cancellationToken);

        try
        {
            var partResponseDto = JsonConvert.DeserializeObject<PartResponseDto<T>>(jsonResponse);
            return partResponseDto.Rows;
        }
        catch (JsonReaderException ex)
        {
            throw new ResponseFormatException(jsonResponse, ex);
        }
    }
}
