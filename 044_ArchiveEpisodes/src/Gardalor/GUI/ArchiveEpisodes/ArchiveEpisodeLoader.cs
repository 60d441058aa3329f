/*
 * Calls the archive server's episode HTTP endpoints for the GUI: episode search, single-episode
 * lookup, GraphQL queries, deletion, storage status, retry-upload queueing and fragment search.
 * Every call first finds the server in the common config from the current user's host and port. It
 * then builds a new authenticated HttpRequestSender, routed through the archive proxy when that is
 * enabled, plus local and optional external URLs for the endpoint. Read methods start from an
 * empty or default result and return it on a non-success status or on an exception. Exceptions are
 * logged with the status code rather than rethrown, so callers must treat empty and default values
 * as failure.
 */
#region

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.ClientServer;
using Gardalor.Config;
using Common;
using CommonTools.Extensions;
using Localization;
using Newtonsoft.Json;

#endregion

// ReSharper disable RedundantAttributeSuffix

namespace Gardalor.GUI.ArchiveEpisodes
{
    public class ArchiveEpisodeLoader
    {
        /// <summary>
        /// Fetched once in the constructor and reused for every server lookup.
        /// </summary>
        private readonly CommonConfig _commonConfig;
        private readonly IUserAuthentication _userAuthenticationService;

        public ArchiveEpisodeLoader(
            ICommonConfigReader configReader, IUserAuthentication userAuthenticationService)
        {
            _userAuthenticationService = userAuthenticationService;
            _commonConfig = configReader.GetCommonConfig();
        }

        /// <summary>
        /// Получить архивные эпизоды с сервера.
        /// </summary>
        /// <returns>Архивные эпизоды.</returns>
        public async Task<List<ArchiveEpisode>> GetArchiveEpisodesFromServerAsync(ArchiveEpisodeLoadParameters requestInfo)
        {
            var archiveEpisodes = new List<ArchiveEpisode>();
            // GetServer runs before the try block, so a failure while resolving the current user
            // or server reaches the caller instead of being logged.
            var server = GetServer();
            // Starting with a new HttpResponseMessage lets the catch block read StatusCode even
            // when the exception comes before the request is sent; in that case it reports the
            // default OK.
            var response = new HttpResponseMessage();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/episodes/search");

                var content = new StringContent(
                    requestInfo.ToJson(), Encoding.UTF8, "application/json");
                // CancellationToken.None means the caller cannot cancel these calls; each one ends
                // only when the sender finishes or throws.
                response = await httpSender.PostAsync(serverUrls, content, CancellationToken.None);
                // A non-success status returns the empty list without logging, so an empty result
                // can mean either no matches or a rejected request.
                if (!response.IsSuccessStatusCode)
                    return archiveEpisodes;

                var value = await response.Content.ReadAsStringAsync();
                archiveEpisodes = value.FromJson<List<ArchiveEpisode>>();
            }
            catch (Exception ex)
            {
                // Each catch logs its own tag string together with the server id and status, which
                // shows which call failed.
                ErrorLogger.ErrorException(ex,
                    $"Error requesting DA fragments from server, Server ID: {server.Id}" +
                    $"(631BA67F-E79E-4CB2-9DEF-BEE9E778C862) {response.StatusCode}");
            }

            return archiveEpisodes;
        }

        /// <summary>
        /// Получить архивный эпизод с сервера.
        /// </summary>
        /// <param name="episodeId">Идентификатор эпизода.</param>
        /// <returns>Архивный эпизод.</returns>
        public async Task<ArchiveEpisode> GetArchiveEpisodeFromServerAsync(long episodeId)
        {
            // This default instance, with Id 0, is what callers such as
            // ArchiveEpisodeIntervalsProvider get when the episode is missing or the request
            // fails.
            var archiveEpisode = new ArchiveEpisode();
            var server = GetServer();
            var response = new HttpResponseMessage();
            try
            {
                // Example: episode id 42 gives the path /episodes/42, which is appended to both
                // the local and the external base URL.
                var resourcePath = $"/episodes/{episodeId}";
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, resourcePath);

                response = await httpSender.GetAsync(serverUrls, CancellationToken.None);
                if (!response.IsSuccessStatusCode)
                    return archiveEpisode;

                var value = await response.Content.ReadAsStringAsync();
                archiveEpisode = value.FromJson<ArchiveEpisode>();
            }
            catch (Exception ex)
            {
                ErrorLogger.ErrorException(ex,
                    $"Error requesting DA fragments from server, Server ID: {server.Id}" +
                    $"(47252D53-B76D-49E1-B14E-BBF0ADA62A72) {response.StatusCode}");
            }

            return archiveEpisode;
        }

        /// <summary>
        /// Получить архивные эпизоды с сервера, используя GraphQl.
        /// </summary>
        /// <returns>Архивные эпизоды.</returns>
        public async Task<List<ArchiveEpisode>> GetArchiveEpisodesFromServerAsync(string graphqlQuery)
        {
            var archiveEpisodes = new List<ArchiveEpisode>();
            var server = GetServer();
            var response = new HttpResponseMessage();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/archive-service-graphql");

                // The query text is sent raw with the application/graphql content type, not
                // wrapped in JSON.
                var content = new StringContent(graphqlQuery, Encoding.UTF8, "application/graphql");
                response = await httpSender.PostAsync(serverUrls, content, CancellationToken.None);
                if (!response.IsSuccessStatusCode)
                    return archiveEpisodes;

                var wrappedResponse = (await response.Content.ReadAsStringAsync())
                    .FromJson<GraphqlResponseWrapper<ArchiveEpisodesResponseDto>>();
                // Because of the null-conditional chain, a response with no Data or no Episodes
                // member returns null rather than the empty list created above.
                archiveEpisodes = wrappedResponse?.Data?.Episodes;
            }
            catch (Exception ex)
            {
                ErrorLogger.ErrorException(ex,
                    $"Error requesting DA fragments from server, Server ID: {server.Id}"
                    + $"(4231F507-C608-4C0E-BCDB-61E7D9933AF2) {response.StatusCode}");
            }

            return archiveEpisodes;
        }

        /// <summary>
        /// Удалить архивные эпизоды с сервера.
        /// </summary>
        /// <returns>Таск.</returns>
        public async Task DeleteArchiveEpisodesFromServerAsync(ArchiveEpisodesDeletedParameters deletedParameters)
        {
            var response = new HttpResponseMessage();
            var server = GetServer();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/episodes");
                // The caller's ids are copied into DeleteEpisodesRequestDto, which becomes the
                // JSON body of the DELETE request.
                var deleteEpisodesDto = new DeleteEpisodesRequestDto
                {
                    Ids = deletedParameters.Ids
                };

                var content = new StringContent(
                    deleteEpisodesDto.ToJson(), Encoding.UTF8, "application/json");
                // Only thrown exceptions reach the log; the response status is read only inside
                // the catch block.
                response = await httpSender.DeleteAsync(serverUrls, content, CancellationToken.None);
            }
            catch (Exception ex)
            {
                ErrorLogger.ErrorException(ex,
                    "Error deleting DA fragments from server " +
                    $"(C0F1AB9D-44E9-4E2A-8F07-CCD257B862E2) {response.StatusCode}");
            }
        }

        /// <summary>
        /// Получить состояние хранилища эпизодов с сервера.
        /// </summary>
        /// <returns>Состояние хранилища.</returns>
        public async Task<ArchiveEpisodesStorageStatus> GetStorageStatusFromServerAsync()
        {
            // A failed request returns this default object: zero for both space figures and false
            // for the low-space flag.
            var storageStatus = new ArchiveEpisodesStorageStatus();
            var server = GetServer();
            var response = new HttpResponseMessage();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/episodes-storage-status");

                response = await httpSender.GetAsync(serverUrls, CancellationToken.None);
                if (!response.IsSuccessStatusCode)
                    return storageStatus;

                var value = await response.Content.ReadAsStringAsync();
                storageStatus = value.FromJson<ArchiveEpisodesStorageStatus>();
            }
            catch (Exception ex)
            {
                ErrorLogger.ErrorException(ex, "Error when receiving information about discs from the server" +
                                                $" (6D0FAE22-997C-4CF7-BC5B-BAF36786F4D5) {response.StatusCode}");
            }

            return storageStatus;
        }

        /// <summary>
        /// Добавить эпизоды в очередь на загрузку.
        /// </summary>
        /// <param name="episodesToUpdateIds">Список идентификаторов эпизодов.</param>
        public async Task AddEpisodesToQueueAsync(ArchiveEpisodesRetryUploadRequestDto episodesToUpdateIds)
        {
            var response = new HttpResponseMessage();
            var server = GetServer();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/episodes/retry-upload");

                var content = new StringContent(
                    episodesToUpdateIds.ToJson(), Encoding.UTF8, "application/json");
                // Retry-upload is a PATCH with the ids DTO as JSON. As with deletion, the caller
                // is not told about a non-success status.
                response = await httpSender.PatchAsync(serverUrls, content, CancellationToken.None);
            }
            catch (Exception ex)
            {
                ErrorLogger.ErrorException(ex, "Error updating episode status " +
                                                $"(2D24F5D8-0D77-4638-9A83-D9373D1D959E) {response.StatusCode}");
            }
        }

        /// <summary>
        /// Получить фрагменты эпизода архива с сервера.
        /// </summary>
        /// <param name="requestInfo">Информация запроса.</param>
        /// <returns>Фрагменты эпизода архива.</returns>
        public async Task<List<ArchiveEpisodeFragment>> GetArchiveEpisodeFragmentsAsync(
            ArchiveEpisodeFragmentsRequestDto requestInfo)
        {
            var archiveEpisodeFragments = new List<ArchiveEpisodeFragment>();
            var server = GetServer();
            var response = new HttpResponseMessage();
            try
            {
                var httpSender = GetHttpRequestSenderWithProxy(server.Id);
                var serverUrls = GetServerUrls(server, "/episode-fragments/search");

                var content = new StringContent(
                    requestInfo.ToJson(), Encoding.UTF8, "application/json");
                response = await httpSender.PostAsync(serverUrls, content, CancellationToken.None);
                if (!response.IsSuccessStatusCode)
                    return archiveEpisodeFragments;

                var value = await response.Content.ReadAsStringAsync();
                var episodeFragmentsResponse = value.FromJson<ArchiveEpisodeFragmentsResponseDto>();
                // If the body deserializes to null, this member access throws, the catch logs it
                // and the empty list is returned. A body without EpisodeFragments yields null
                // instead.
                archiveEpisodeFragments = episodeFragmentsResponse.EpisodeFragments;
            }
            catch (Exception ex)
            {
                // The message includes the episode id, so failures for different episodes can be
                // told apart.
                ErrorLogger.ErrorException(ex,
                    $"Error when requesting an episode archive fragment ({requestInfo.EpisodeId}), " +
                    $"server id: {server.Id}" +
                    $"(B7B24C5D-7CA0-4769-91BD-FC82B8443ACE) {response.StatusCode}");
            }

            return archiveEpisodeFragments;
        }

        /// <summary>
        /// Builds a new sender for each request, carrying the current user's auth info. When the
        /// archive proxy is enabled, it attaches the proxy URLs available for this server.
        /// </summary>
        private HttpRequestSender GetHttpRequestSenderWithProxy(Guid serverId)
        {
            var authInfo = _userAuthenticationService.CurrentUser.GetAuthInfo();
            var httpSender = new HttpRequestSender().OverrideAuthInfo(authInfo);

            if (ArchiveConnection.IsProxyEnabled())
            {
                var proxyUrls = ArchiveConnection.GetProxyAvailableServerUrls(serverId);
                httpSender.UseProxy(proxyUrls);
            }

            return httpSender;
        }

        /// <summary>
        /// Looks up the server by the current user's HmsServerHost and HmsServerPort in the config
        /// read at construction.
        /// </summary>
        private SecServer GetServer()
        {
            var serverHost = _userAuthenticationService.GetCurrentUser().HmsServerHost;
            var serverPort = _userAuthenticationService.GetCurrentUser().HmsServerPort;
            return _commonConfig.GetServer(serverHost, serverPort);
        }

        /// <summary>
        /// The current user's network protocol selects which base URLs the server returns. The
        /// resource path is appended to the local base, and to the external base only when one is
        /// configured.
        /// </summary>
        private ServerUrls GetServerUrls(SecServer server, string resourcePath)
        {
            var networkProtocol = _userAuthenticationService.GetCurrentUser().GetNetworkProtocol();
            var serverUrls = server.GetServerUrls(networkProtocol);
            var localUrl = serverUrls.LocalUrl + resourcePath;
            // Example: with no external base and the path /episodes, the result is the local base
            // plus /episodes and an empty external URL.
            var externalUrl = string.IsNullOrEmpty(serverUrls.ExternalUrl)
                ? string.Empty
                : serverUrls.ExternalUrl + resourcePath;
            return new ServerUrls(localUrl, externalUrl);
        }
    }
}
