/*
 * Works out which servers listed in the monitoring settings are no longer reported by the
 * monitoring server. The password is hashed to lowercase hex SHA-1, a GET URL carrying the login
 * and the hash is built, and the server ids in the JSON reply become a set. Ids from the settings
 * that are missing from that set are returned. Any failure while fetching or parsing is logged and
 * turns into null, so callers can tell an unchecked list from an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;

using Gardalor.Monitoring;
using Gardalor.Util;

using Gardalor.Config;
using Newtonsoft.Json;

public static class MonitoringConfigExtensions
{
    /// <summary>
    /// Возвращает идентификаторы серверов из настроек мониторинга, которых больше нет на сервере мониторинга
    /// (null, если список серверов мониторинга получить не удалось)
    /// </summary>
    public static List<Guid> GetDeletedServersFromMonitoring(this CommonConfig config)
    {
        var deletedServerId = new List<Guid>();
        var monitoringHashPass = GetMonitoringPassSha1(config.MonitoringInfo.MonitoringPass);
        var aliveServersId = GetAliveServersIdFromMonitoring(config.MonitoringInfo.MonitoringUrl, config.MonitoringInfo.MonitoringUserName,
            monitoringHashPass);

        //если проблема соединения не удалось проверить список серверов
        if (aliveServersId == null)
            return null;

        // Configured ids keep their order. An id listed twice and absent from the set is returned
        // twice, and an empty settings list gives an empty list, not null.
        foreach (var id in config.MonitoringInfo.ServerForMonitoring)
        {
            if (!aliveServersId.Contains(id))
                deletedServerId.Add(id);
        }
        return deletedServerId;
    }

    private static string GetMonitoringPassSha1(string plainPass)
    {
        string hashString;
        using (var sha1 = new SHA1Managed())
        {
            byte[] textData = System.Text.Encoding.UTF8.GetBytes(plainPass);
            byte[] hash = sha1.ComputeHash(textData);
            // Each hash byte becomes two lowercase hex digits, e.g. byte 10 gives "0a", so the
            // 20-byte digest yields a 40-character string.
            hashString = string.Join("", hash.Select(b => b.ToString("x2")).ToArray());
        }

        return hashString;
    }

    private static HashSet<Guid> GetAliveServersIdFromMonitoring(string urlMonitoring, string login, string pass)
    {
        try
        {
            using (var httpClient = new HttpClient())
            {
                var requestTask = SendRequestToGetAllInfo(urlMonitoring, login, pass);
                // Blocks on the request and on the body read through Result. Any error, including
                // a faulted task or a null deserialized object, lands in the catch below.
                using (var getAllInfoResponse = httpClient.GetAsync(requestTask))
                {
                    var monitoringStructureInfo = JsonConvert.DeserializeObject<MonitoringStructureInfo>(getAllInfoResponse.Result.Content.ReadAsStringAsync().Result);

                    var aliveServersId = new HashSet<Guid>();
                    foreach (var serverInfo in monitoringStructureInfo.Servers)
                        aliveServersId.Add(serverInfo.ServerId);
                    return aliveServersId;
                }
            }
        }
        catch (Exception ex)
        {
            Gardalor.Log.LogException(ex, "Ошибка при получении списка серверов мониторинга");
            return null;
        }
    }

    private static string SendRequestToGetAllInfo(string urlMonitoring, string login, string pass)
    {
        int port = UrlHelper.GetPortFromUrl(urlMonitoring, 8889);
        string host = UrlHelper.GetHostFromUrl(urlMonitoring);
        if (!host.Contains("http://"))
            host = "http://" + host;

        string requestString = $"{host}:{port}/api/GetAllInfo?login={login}&pass={pass}";
        return requestString;
    }
}
