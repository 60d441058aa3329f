using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.Clients;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using Gardalor.MessengerBotIntegration.Responses;
using Gardalor.MessengerBotIntegrationDTO;
using Newtonsoft.Json;

namespace Configurator
{
    /// <summary>
    /// The configurator's client of the bot service's REST API: each call sends JSON, signs in with
    /// the company account (its login and password hash) where the service asks for it, and reads the
    /// HTTP status as a ResultStatus.
    /// </summary>
    internal class BotServiceProvider : IBotServiceClient
    {
        private readonly HttpClient _httpClient;

        public BotServiceProvider(Uri serviceAddress)
        {
            _httpClient = new HttpClient { BaseAddress = serviceAddress };
        }

        public Task<BotServiceResponse> RegisterAccountAsync(AccountCredential credentials)
        {
            return SendAsync(HttpMethod.Post, "api/v2/accounts", null, credentials);
        }

        public Task<BotServiceResponse> SendConfirmationCodeAsync(string email, ConfirmationCodeType codeType)
        {
            return SendAsync(HttpMethod.Post, string.Format("api/v2/{0}/confirmationcode/create?type={1}", email, codeType), null, null);
        }

        public Task<BotServiceResponse> CreateConfirmationLoginAsync(string email, ConfirmationCodeType codeType)
        {
            return SendConfirmationCodeAsync(email, codeType);
        }

        public Task<BotServiceResponse> ValidateConfirmationCodeAsync(string email, int code)
        {
            return SendAsync(HttpMethod.Get, string.Format("api/v2/{0}/confirmationcode/{1}/validate", email, code), null, null);
        }

        public Task<BotServiceResponse> UpdatePasswordAsync(AccountCredential credentials, int confirmationCode)
        {
            return SendAsync(HttpMethod.Put, "api/v1/accounts/password?confirmationCode=" + confirmationCode, null, credentials);
        }

        public Task<BotServiceResponse> GetCompanyLicenceAsync(AccountCredential credentials, Guid systemToken)
        {
            return SendAsync(HttpMethod.Post, "api/v1/systems/" + systemToken, credentials, null);
        }

        public async Task<BotServiceResponse<BotServiceLicenceParameters>> CompanyLicenceParameters(AccountCredential credentials, string email, Guid systemToken)
        {
            Tuple<ResultStatus, string> answer = await RequestAsync(HttpMethod.Get, string.Format("api/v2/accounts/{0}/{1}", email, systemToken), credentials, null);
            return new BotServiceResponse<BotServiceLicenceParameters>(answer.Item1, Read<BotServiceLicenceParameters>(answer));
        }

        public Task<BotServiceResponse> UnauthorizeAsync(AccountCredential credentials, Guid systemToken)
        {
            return SendAsync(HttpMethod.Delete, "api/v1/systems/" + systemToken, credentials, null);
        }

        public Task<BotServiceResponse> SendInviteAsync(AccountCredential credentials, Guid systemToken, BotUser user)
        {
            return SendAsync(HttpMethod.Post, string.Format("api/v1/systems/{0}/users/{1}/sendinvite", systemToken, user.Token), credentials, user);
        }

        public Task<BotServiceResponse> RegisterUserAsync(AccountCredential credentials, Guid systemToken, BotUser user)
        {
            return SendAsync(HttpMethod.Post, string.Format("api/v1/systems/{0}/users", systemToken), credentials, user);
        }

        public async Task<BotServiceResponse<ICollection<BotUser>>> GetRegisteredUsersAsync(AccountCredential credentials, Guid systemToken)
        {
            Tuple<ResultStatus, string> answer = await RequestAsync(HttpMethod.Get, string.Format("api/v2/systems/{0}/users", systemToken), credentials, null);
            return new BotServiceResponse<ICollection<BotUser>>(answer.Item1, Read<List<BotUser>>(answer) ?? new List<BotUser>());
        }

        public Task<BotServiceResponse> UpdateUserAsync(AccountCredential credentials, Guid systemToken, BotUser user)
        {
            return SendAsync(HttpMethod.Put, string.Format("api/v1/systems/{0}/users/{1}", systemToken, user.Token), credentials, user);
        }

        public Task<BotServiceResponse> RemoveUserAsync(AccountCredential credentials, Guid systemToken, Guid userToken)
        {
            return SendAsync(HttpMethod.Delete, string.Format("api/v1/systems/{0}/users/{1}", systemToken, userToken), credentials, null);
        }

        private async Task<BotServiceResponse> SendAsync(HttpMethod method, string path, AccountCredential credentials, object body)
        {
            return new BotServiceResponse((await RequestAsync(method, path, credentials, body)).Item1);
        }

        /// <summary>The status of the answer and its body; a service that can't be reached gives ConnectionError.</summary>
        private async Task<Tuple<ResultStatus, string>> RequestAsync(HttpMethod method, string path, AccountCredential credentials, object body)
        {
            var request = new HttpRequestMessage(method, path);
            if (credentials != null)
            {
                string pair = credentials.UserName + ":" + credentials.PasswordHash;
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(pair)));
            }
            if (body != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            }
            try
            {
                using (HttpResponseMessage response = await _httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    return Tuple.Create(ToResultStatus(response.StatusCode), text);
                }
            }
            catch (HttpRequestException exception)
            {
                Logger.LogError(exception, "The bot service can't be reached: " + path);
                return Tuple.Create(ResultStatus.ConnectionError, string.Empty);
            }
        }

        private static T Read<T>(Tuple<ResultStatus, string> answer) where T : class
        {
            return answer.Item1 == ResultStatus.Success && !string.IsNullOrEmpty(answer.Item2) ? JsonConvert.DeserializeObject<T>(answer.Item2) : null;
        }

        private static ResultStatus ToResultStatus(HttpStatusCode statusCode)
        {
            int code = (int)statusCode;
            if (code >= 200 && code < 300)
                return ResultStatus.Success;
            if (code >= 500)
                return ResultStatus.ServerError;
            switch (statusCode)
            {
                case HttpStatusCode.NotModified:
                    return ResultStatus.DataNotModified;
                case HttpStatusCode.BadRequest:
                    return ResultStatus.BadRequest;
                case HttpStatusCode.Unauthorized:
                    return ResultStatus.AuthorizationFailed;
                case HttpStatusCode.Forbidden:
                    return ResultStatus.LicenseForbidden;
                case HttpStatusCode.NotFound:
                    return ResultStatus.ResourceNotFound;
                case HttpStatusCode.Conflict:
                    return ResultStatus.DataConflict;
                case HttpStatusCode.PreconditionFailed:
                    return ResultStatus.ConditionFailed;
                default:
                    return ResultStatus.Unknown;
            }
        }
    }
}
