/*
 * Asks every configured server for its camera list over HTTP, with all requests in flight at once.
 * It then blocks until all have finished, joins the results in server order and numbers the
 * cameras from zero. A server whose request or parsing fails contributes the shared empty
 * response, so its cameras are missing from the list and the call still succeeds.
 */
using System.Threading.Tasks;
using Gardalor.ClientServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using Gardalor.Config;
using Gardalor.Network;
using Gardalor.Util;

using Newtonsoft.Json;

/// <summary>
/// Получение состояния камер с серверов
/// </summary>
internal class HttpApiServersCamerasCollector
{
    /// <summary>
    /// One shared instance is returned for every failed or null response, so its Cameras list is
    /// shared among all callers.
    /// </summary>
    private static readonly CameraListResponse aDefaultErrorResponse = new CameraListResponse { Cameras = new List<ChannelStatusDto>() };

    private readonly IEnumerable<SecServer> _secServers;

    public HttpApiServersCamerasCollector(IEnumerable<SecServer> secServers)
    {
        this._secServers = secServers;
    }

    public List<ChannelStatusDto> GetAllCameras()
    {
        var getCamerasTasks = new List<Task<CameraListResponse>>();

        // A single header object, with the extra proxy flag, is passed to every server request.
        var customHeaders = new AuthorizedHttpRequest();
        customHeaders.GetHeaders().Add("IsProxyDortevikRequest", "true");

        foreach (SecServer secServer in this._secServers)
        {
            var getCamerasTask = GetServerCameras(secServer.GetServerUrls(NetworkProtocol.Http), customHeaders);
            getCamerasTasks.Add(getCamerasTask);
        }

        // Blocks the calling thread. Errors inside the request and parse are caught in
        // GetServerCameras and come back as the empty response.
        Task.WaitAll(getCamerasTasks.ToArray());
        
        var cameras =
            getCamerasTasks.SelectMany(
                task => task.Result.Cameras).ToList();

        // Indexes run across all servers. For example, server A with 2 cameras and server B with 3
        // give indexes 0 and 1, then 2, 3 and 4.
        AssignChannelIndexes(cameras);

        return cameras;
    }
    
    /// <summary>
    /// Запрос состояния камер на указанном сервере
    /// </summary>
    private static async Task<CameraListResponse> GetServerCameras(ServerUrls urls, AuthorizedHttpRequest customHeaders)
    {
        // The path is added to both the local and the external address, and both are handed to
        // AuthorizationHelper.Request.
        string localUrl = UrlHelper.CombineUrl(urls.LocalUrl, "/getcameras");
        string externalUrl = UrlHelper.CombineUrl(urls.ExternalUrl, "/getcameras");

        var requestUrls = new ServerUrls(localUrl, externalUrl);
        
        try
        {
            string responseText = await AuthorizationHelper.Request(customHeaders, requestUrls, System.Threading.CancellationToken.None);
            var response = JsonConvert.DeserializeObject<CameraListResponse>(responseText);
            // A body of JSON "null" deserializes to null, which is replaced by the empty default.
            return response ?? aDefaultErrorResponse;
        }
        catch (Exception e)
        {
            LoggerFactory.LogException(e, string.Format("Cannot parse channels states from server \n{0}", urls));

            return aDefaultErrorResponse;
        }
    }

    private static void AssignChannelIndexes(IEnumerable<ChannelStatusDto> cameras)
    {
        int i = 0;
        foreach (ChannelStatusDto camera in cameras)
        {
            camera.ChannelIndex = i;
            i++;
        }
    }
}
