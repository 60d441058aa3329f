/*
 * Fetches every page of a list endpoint through an IDeviceCommandSender. Each request carries
 * pageNo and pageSize as a URL-encoded query, and each JSON reply's Data list is appended until a
 * short page arrives. Malformed JSON is rethrown as ClientRequestException holding the raw
 * response.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZkBioSecurity.Common.Devices.Dto;

class PagedDeviceClient {
    const int PageSize = 10;
    readonly IDeviceCommandSender _commandSender;

    public PagedDeviceClient(IDeviceCommandSender commandSender) {
        _commandSender = commandSender;
    }

    public async Task<List<T>> GetAllPagesAsync<T>(string relativePath, Dictionary<string, string> optionalParameters, System.Threading.CancellationToken cancellationToken) {
        var result = new List<T>();

        int pageNumber = 1;

        List<T> page;

        // A full page means more may follow: 23 items arrive as pages of 10, 10 and 3, and paging
        // stops after the third. An exact multiple such as 20 costs one extra request whose page
        // is short.
        do {
            cancellationToken.ThrowIfCancellationRequested();

            page = (await GetPageAsync<T>(relativePath, pageNumber, PageSize, optionalParameters, cancellationToken));
            result.AddRange(page);

            pageNumber++;
        } while (page.Count >= PageSize);

        return result;
    }

    async Task<List<T>> GetPageAsync<T>(string relativePath, int pageNumber, int pageSize, Dictionary<string, string> optionalParameters, System.Threading.CancellationToken cancellationToken) {
        var parameters = new Dictionary<string, string>() {
            {"pageNo", string.Format("{0}", pageNumber)},
            {"pageSize", string.Format("{0}", pageSize)}
        };

        // Optional parameters overwrite pageNo or pageSize if they share a key.
        foreach (var kvp in optionalParameters)
            parameters[kvp.Key] = kvp.Value;

        string query;

        // FormUrlEncodedContent is used only to build the escaped key=value query string.
        using (var content = new FormUrlEncodedContent(parameters))
            query = await content.ReadAsStringAsync();
        var requestUri = $"{relativePath}?{query}";
        var response = (await _commandSender.SendCommandAsync(requestUri, cancellationToken));

        try {
            var parsed = JsonConvert.DeserializeObject<Response<T>>(response);
            return parsed.Data;
        }
        catch (JsonReaderException ex) { throw new ClientRequestException(response, ex); }
    }
}
