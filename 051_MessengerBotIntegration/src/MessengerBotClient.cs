/*
 * Wraps a bot service's HTTP API in typed async calls that return status-carrying results. Each
 * public method builds a request URL from the configured base address and a fixed path, then sends
 * it through the injected request service, passing credentials and a payload where the endpoint
 * needs them. The converter maps the response status to a ResultStatus, and the method logs it
 * unless it is Ok. A null response is reported as ConnectionRefused without logging. Only the
 * user-list and account-lookup calls read a response body, and only when the status is 200 OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration;
using Gardalor.MessengerBotIntegration.Responses;
using BotServiceResult = Gardalor.MessengerBotIntegration.Responses.BotServiceResponse;
using Gardalor.MessengerBotIntegrationDTO;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;

/// <summary>
/// Клиент для запросов к сервису бота
/// </summary>
internal class MessengerBotClient : Gardalor.IService, BotServiceClient, IBotAccountService
{
    /// <summary>
    /// Supplies BotUrl, which every method prefixes directly to a relative path such as
    /// "api/v2/accounts", so the base value must end with a slash or the first path segment fuses
    /// with the host part.
    /// </summary>
    private readonly ServiceUrlProvider2 _configuration;
    /// <summary>
    /// Performs every request. Each caller treats a null return as an unreachable service and
    /// disposes any non-null response through a using block.
    /// </summary>
    private readonly IHttpRequestService _webRequestHelper;
    /// <summary>
    /// Turns HttpStatusCode into ResultStatus. Its Ok result is the only one that suppresses
    /// logging in OutputErrorMessage.
    /// </summary>
    private readonly HttpStatusCodeConverter _httpStatusCodeConverter;

    /// <summary>
    /// Stores the dependencies without null checks. A null configuration surfaces as a
    /// NullReferenceException on the first call that reads BotUrl.
    /// </summary>
    public MessengerBotClient(ServiceUrlProvider2 c, IHttpRequestService g, HttpStatusCodeConverter s)
    {
        _configuration = c;
        _webRequestHelper = g;
        _httpStatusCodeConverter = s;
    }

    /// <summary>
    /// Изменить пароль учетной записи
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="confirmationCode">Код подтверждения</param>
    public async Task<BotServiceResult> ChangePasswordAsync(AccountCredential credentials, int confirmationCode)
    {
        // The confirmation code travels as a query parameter. Unlike most calls here, the third
        // argument is null and the credentials go in the position other methods use for the
        // request body.
        var methodName = _configuration.BotUrl + string.Format("api/v1/accounts/password?confirmationCode={0}", confirmationCode);
        var requestMethod = "PUT";

        // The using block disposes the response on every return path, including the early
        // ConnectionRefused exit.
        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, null, credentials))
        {
            // Returns before any status mapping, so this case is never logged.
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            // The converter maps the status, and OutputErrorMessage logs it only when the mapped
            // status is not Ok. The same mapped value is returned to the caller.
            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Зарегистрировать пользователя в системе
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    /// <param name="user">Информация о пользователе</param>
    public async Task<BotServiceResult> RegisterUserAsync(AccountCredential credentials, Guid systemToken, BotUser user)
    {
        // A Guid formats here in its default hyphenated form, so the path reads
        // systems/{guid}/users.
        var methodName = string.Format("{0}api/v1/systems/{1}/users", _configuration.BotUrl, systemToken);
        var requestMethod = "POST";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, user))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Получить всех зарегистрированных в системе пользователей
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    public async Task<BotServiceResponse<IEnumerable<BotUser>>> GetRegisteredUsersAsync(AccountCredential credentials, Guid systemToken)
    {
        // This listing call uses the v2 route, while the other user operations in this class use
        // v1.
        var methodName = string.Format("{0}api/v2/systems/{1}/users", _configuration.BotUrl, systemToken);
        const string requestMethod = "GET";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, null))
        {
            if (response == null)
                return new BotServiceResponse<IEnumerable<BotUser>>(ResultStatus.ConnectionRefused, null);

            IEnumerable<BotUser> users;
            // The body is deserialized only for 200 OK. Any other status, including other 2xx
            // codes, yields an empty list, so callers can enumerate safely. The null-response
            // branch above returns a null list instead.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                users = await DeserializeFromResponseAsync<IEnumerable<BotUser>>(response);
            }
            else
            {
                users = new List<BotUser>();
            }

            // Status mapping happens after the body is read, so a failure during deserialization
            // throws before anything is logged.
            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResponse<IEnumerable<BotUser>>(error, users);
        }
    }

    /// <summary>
    /// Обновить данные о пользователе
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    /// <param name="user">Информация о пользователе</param>
    public async Task<BotServiceResult> UpdateUserAsync(AccountCredential credentials, Guid systemToken, BotUser user)
    {
        // user.Token forms the last path segment and the whole user object is sent as the body. A
        // null user throws here, before any request is made.
        var methodName = string.Format("{0}api/v1/systems/{1}/users/{2}", _configuration.BotUrl, systemToken, user.Token);
        var requestMethod = "PUT";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, user))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Удалить пользователя
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    /// <param name="userToken">Токен пользователя</param>
    public async Task<BotServiceResult> RemoveUserAsync(AccountCredential credentials, Guid systemToken, Guid userToken)
    {
        // The target user is addressed only by token in the path. No body is sent, so the third
        // and fourth arguments are credentials and null.
        var methodName = string.Format("{0}api/v1/systems/{1}/users/{2}", _configuration.BotUrl, systemToken, userToken);
        var requestMethod = "DELETE";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, null))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Удалить систему
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    public async Task<BotServiceResult> DeleteSystemAsync(AccountCredential credentials, Guid systemToken)
    {
        // This URL is identical to the one in RegisterSystemAsync. Only the DELETE verb
        // distinguishes removal from registration.
        var methodName = string.Format("{0}api/v1/systems/{1}", _configuration.BotUrl, systemToken);
        var requestMethod = "DELETE";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, null))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Создать учетную запись
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    public async Task<BotServiceResult> CreateAccountAsync(AccountCredential credentials)
    {
        // Account creation uses the v2 route and sends the credentials as the body with no
        // separate credentials argument, like ChangePasswordAsync.
        var methodName = _configuration.BotUrl + "api/v2/accounts";
        const string requestMethod = "POST";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, null, credentials))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Получить учетную запись для системы
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="email">Email, указанный при заполнении информации об аккаунте</param>
    /// <param name="token">Токен системы</param>
    public async Task<BotServiceResponse<BotServiceLicenceParameters>> GetAccountForSystemAsync(AccountCredential credentials, string email, Guid token)
    {
        // The email and system token become two consecutive path segments under api/v2/accounts.
        // The request itself, its logging and body handling come from SendLicenceRequestAsync.
        var methodName = string.Format("{0}api/v2/accounts/{1}/{2}", _configuration.BotUrl, email, token);

        var response = await SendLicenceRequestAsync(methodName, credentials);

        return response;
    }


    /// <summary>
    /// Получить учетную запись по Email
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="email">Email, указанный при заполнении информации об аккаунте</param>
    public async Task<BotServiceResponse<BotServiceLicenceParameters>> GetAccountAsync(AccountCredential credentials, string email)
    {
        // The URL ends with a trailing slash after the email and matches the one
        // UpdateAccountAsync sends with PUT.
        var methodName = _configuration.BotUrl + "api/v1/accounts/" + email + "/";

        var response = await SendLicenceRequestAsync(methodName, credentials);

        return response;
    }

    /// <summary>
    /// Получить параметры лицензии учетной записи
    /// </summary>
    /// <param name="requestUrl">Запрос на сервер</param>
    /// <param name="credentials">авторизационные данные бота</param>
    private async Task<BotServiceResponse<BotServiceLicenceParameters>> SendLicenceRequestAsync(string requestUrl, AccountCredential credentials)
    {
        // Both account lookups share this GET path. A null response gives ConnectionRefused with a
        // null payload.
        const string requestMethod = "GET";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(requestUrl, requestMethod, credentials, null))
        {
            if (response == null)
                return new BotServiceResponse<BotServiceLicenceParameters>(ResultStatus.ConnectionRefused, null);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, requestUrl, requestMethod);

            // Logging has already happened by this point. A non-OK status returns the mapped
            // status with null parameters, so callers must check the status before touching the
            // payload.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return new BotServiceResponse<BotServiceLicenceParameters>(error, null);
            }

            // The body is deserialized only on 200 OK.
            var parameters = await DeserializeFromResponseAsync<BotServiceLicenceParameters>(response);

            return new BotServiceResponse<BotServiceLicenceParameters>(error, parameters);
        }
    }

    /// <summary>
    /// Обновить учетную запись
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="email">Email, указанный при заполнении информации об аккаунте</param>
    /// <param name="parameters">Параметры лицензии учетной записи</param>
    public async Task<BotServiceResult> UpdateAccountAsync(AccountCredential credentials, string email, BotServiceLicenceParameters parameters)
    {
        // This is the same address GetAccountAsync reads, and the licence parameters object is
        // sent as the body of the PUT.
        var methodName = _configuration.BotUrl + "api/v1/accounts/" + email + "/";
        var requestMethod = "PUT";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, parameters))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Зарегистрировать систему
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    public async Task<BotServiceResult> RegisterSystemAsync(AccountCredential credentials, Guid systemToken)
    {
        // The same URL DeleteSystemAsync uses. POST here registers the system without any body.
        var methodName = string.Format("{0}api/v1/systems/{1}", _configuration.BotUrl, systemToken);
        var requestMethod = "POST";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, null))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Отправить запрос для отправки почты
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="userSettings">Информация о пользовательских настройках</param>
    public async Task<BotServiceResult> SendEmailAsync(AccountCredential credentials, EmailParameters userSettings)
    {
        // The email settings object is the request body. Success or failure comes only from the
        // status code, since the response body is not read.
        var methodName = _configuration.BotUrl + "api/v1/sendemail";
        const string requestMethod = "POST";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, userSettings))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Отправить приглашение пользователю через бота
    /// </summary>
    /// <param name="credentials">авторизационные данные бота</param>
    /// <param name="systemToken">Токен системы</param>
    /// <param name="user">Данные пользователя</param>
    public async Task<BotServiceResult> SendInviteAsync(AccountCredential credentials, Guid systemToken, BotUser user)
    {
        // The user's token appears in the path and the full user object is also sent as the body.
        // A null user throws before the request.
        var methodName = string.Format("{0}api/v1/systems/{1}/users/{2}/sendinvite",
            _configuration.BotUrl, systemToken, user.Token);

        const string requestMethod = "POST";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, credentials, user))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Отправить код подтверждения для процедуры заданного типа
    /// </summary>
    /// <param name="email">Email отправителя</param>
    /// <param name="type">Тип кода подтверждения</param>
    public async Task<BotServiceResult> CreateConfirmationCodeAsync(string email, ConfirmationCodeType type)
    {
        // An enum value formats as its member name, or as its number when the value has no defined
        // name, so the query reads type=<name>.
        var methodName = string.Format("{0}api/v2/{1}/confirmationcode/create?type={2}", _configuration.BotUrl, email, type);

        const string requestMethod = "POST";

        // Confirmation-code calls send neither credentials nor a body. The email in the path is
        // the only identification.
        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, null, null))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Проверить код подтверждения для процедуры заданного типа
    /// </summary>
    /// <param name="email">Email отправителя</param>
    /// <param name="code">Код подтверждения</param>
    public async Task<BotServiceResult> ValidateConfirmationCodeAsync(string email, int code)
    {
        // The code is placed in the path rather than in a query string. Validity is read purely
        // from the mapped status.
        var methodName = string.Format("{0}api/v2/{1}/confirmationcode/{2}/validate", _configuration.BotUrl, email, code);
        const string requestMethod = "GET";

        using (var response = await _webRequestHelper.SendHttpRequestAsync(methodName, requestMethod, null, null))
        {
            if (response == null)
                return new BotServiceResult(ResultStatus.ConnectionRefused);

            var error = _httpStatusCodeConverter.MapStatusCode(response.StatusCode);
            OutputErrorMessage(error, methodName, requestMethod);

            return new BotServiceResult(error);
        }
    }

    /// <summary>
    /// Прочитать данные из ответа на веб-запрос
    /// </summary>
    /// <typeparam name="T">Тип возвращаемого значения</typeparam>
    /// <param name="response">Результат отправки веб-запроса</param>
    private static async Task<T> DeserializeFromResponseAsync<T>(HttpWebResponse response)
    {
        // Buffers the whole response body in memory before decoding, then disposes both streams
        // when the block exits.
        using (var responseStream = response.GetResponseStream())
        using (var buffer = new MemoryStream())
        {
            await responseStream.CopyToAsync(buffer);
            // The bytes are always decoded as UTF-8, whatever charset the response declares.
            // Despite its name, the variable holds the decoded text.
            var bytes = Encoding.UTF8.GetString(buffer.ToArray());
            // JSON parsing is delegated to the JsonDeserialize extension method, which receives
            // the full decoded string.
            return bytes.JsonDeserialize<T>();
        }
    }

    /// <summary>
    /// Вывести сообщение об ошибках в логгер
    /// </summary>
    /// <param name="status">Статус ошибки</param>
    /// <param name="requestUrl">Запрос на сервер</param>
    /// <param name="methodName">Метод запроса</param>
    private void OutputErrorMessage(ResultStatus status, string requestUrl, string methodName)
    {
        // An Ok status ends the method silently. Every other status, including ConnectionRefused
        // if the converter produces it, falls through to logging.
        if (status == ResultStatus.Ok)
            return;

        // Logs one line with the full request URL, the HTTP verb and the status name. It never
        // throws on its own and leaves the result flow unchanged.
        LoggerFactory.LogError("Error occurred while send request to bot service. Request Url: " + requestUrl + ", method: " + methodName + ", " +
                       string.Format("errorStatus: {0}", status));
    }
}
