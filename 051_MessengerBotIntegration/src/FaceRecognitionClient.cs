/*
 * Calls a face-recognition REST API on behalf of a messenger bot: it lists, finds, reads, adds and
 * deletes persons, lists and reads groups, and changes the groups a person belongs to. Each public
 * method rejects null arguments and builds a QueueRequest authenticated from AuthInfo. It also
 * builds a relative path that always carries a module parameter and joins that path to both the
 * local and the external base URL. The request goes out through ApiAuthenticator with no
 * cancellation, and the reply is turned into a PayloadWrapper holding the HTTP status, an error
 * text and, on success, a typed payload. UpdatePersonGroups depends on GetPerson: it reads the
 * full person first and sends it back changed.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Localization;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using Newtonsoft.Json;
using Gardalor.ClientServer;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Util;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;
using ExternalSystemDataSync.Rest.JsonObjects;

class FaceRecognitionClient : IMessengerBotRestClient
{
    /// <summary>
    /// Base addresses of the server, local and external; every request path is combined with both,
    /// never with just one.
    /// </summary>
    private readonly ServerUrls _serverUrls;

    public FaceRecognitionClient(ServerUrls serverUrls)
    {
        // A null value is not rejected here; the first request would fail instead, when it reads
        // LocalUrl.
        _serverUrls = serverUrls;
    }

    /// <summary>
    /// Fetches one portion of the face list; Portion and Module are written into the query as they
    /// are, without URL encoding.
    /// </summary>
    public async Task<PayloadWrapper<FacesPortion>> GetPersons(AuthInfo authInfo,
        GetPersonsRequestParameters personsRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (personsRequestParameters == null)
            throw new ArgumentNullException(nameof(personsRequestParameters));

        // The request object only carries authentication; it must be authenticated before it is
        // passed to RestGetAsync, and it is not reused across calls.
        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        // For example, portion 2 and module m give "/api/faces?portion=2&module=m".
        var relativePath = $"/api/faces?portion={personsRequestParameters.Portion}&" +
                           $"module={personsRequestParameters.Module}";

        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        // The two full addresses travel to the send call as one ServerUrls, the same type that
        // holds the base URLs.
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestGetAsync(aux, urlsAddress, CancellationToken.None);
        // The payload is deserialized only when the status is exactly 200; otherwise only
        // ErrorMessage is filled.
        return await DecodeResponse<FacesPortion>(httpResponseMessage);
    }

    /// <summary>
    /// Same endpoint as GetPersons, narrowed by a filter on name parts and a minimum match ratio.
    /// </summary>
    public async Task<PayloadWrapper<FacesPortion>> GetPersonsByName(AuthInfo authInfo, GetPersonsByNameRequestParameters personsByNameRequestParameters)
    {

        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (personsByNameRequestParameters == null)
            throw new ArgumentNullException(nameof(personsByNameRequestParameters));

        // Filter values are inserted between single quotes, a quote inside a name doubled as the
        // server reads it, so the value ends only at its closing quote. Only the finished filter is
        // URL-encoded, as one query parameter; an empty name part still appears in the filter as ''.
        var filter = $"first_name='{personsByNameRequestParameters.FirstName?.Replace("'", "''")}'" +
                     $" AND last_name='{personsByNameRequestParameters.LastName?.Replace("'", "''")}'" +
                     $" AND patronymic='{personsByNameRequestParameters.Patronymic?.Replace("'", "''")}'" +
                     $" AND required_ratio='{personsByNameRequestParameters.MinMatchRatio}'";

        // EscapeDataString turns spaces into %20 and '=' into %3D, so the filter's own "=" and "
        // AND " can't split into extra query parameters.
        var relativePath = $"/api/faces?portion={personsByNameRequestParameters.Portion}" +
                           $"&module={personsByNameRequestParameters.Module}" +
                           $"&filter={Uri.EscapeDataString(filter)}";

        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        // Authenticating after the URLs are built is harmless, because the request object is
        // untouched until it is sent.
        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        var httpResponseMessage = await ApiAuthenticator.RestGetAsync(aux, urlsAddress, CancellationToken.None);
        return await DecodeResponse<FacesPortion>(httpResponseMessage);
    }

    /// <summary>
    /// Reads one person in full; UpdatePersonGroups also calls this to get the record it will send
    /// back.
    /// </summary>
    public async Task<PayloadWrapper<DetailedPersonDescription>> GetPerson(AuthInfo authInfo,
        GetPersonRequestParameters personRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (personRequestParameters == null)
            throw new ArgumentNullException(nameof(personRequestParameters));

        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        string query = $"module={personRequestParameters.Module}";
        // PersonId becomes a path segment, so with id 15 and module m the path is
        // "/api/faces/15?module=m".
        string relativeUrl = $"/api/faces/{personRequestParameters.PersonId}?{query}";

        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativeUrl);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativeUrl);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestGetAsync(aux, urlsAddress, CancellationToken.None);
        var payloadWrapper = await DecodeResponse<DetailedPersonDescription>(httpResponseMessage);

        return payloadWrapper;
    }

    /// <summary>
    /// Posts PersonRecord as a UTF-8 JSON body. Unlike the other methods it does not use
    /// DecodeResponse, because the error text is needed to pick an AddPersonCommandResult.
    /// </summary>
    public async Task<PayloadWrapper<AddPersonCommandResult>> AddPerson(AuthInfo authInfo,
        AddPersonRequestParameters addPersonRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (addPersonRequestParameters == null)
            throw new ArgumentNullException(nameof(addPersonRequestParameters));

        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        var content = new StringContent(JsonConvert.SerializeObject(addPersonRequestParameters.PersonRecord),
            Encoding.UTF8, "application/json");
        var relativePath = $"/api/faces?module={addPersonRequestParameters.Module}";
        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestPostAsync(aux, urlsAddress, content, CancellationToken.None);
        // The body is read and passed through GetErrorMessage for every status, so even on success
        // ErrorMessage holds whatever GetErrorMessage gives for the success body.
        var responseContent = await httpResponseMessage.Content.ReadAsByteArrayAsync();
        var responseString = Encoding.UTF8.GetString(responseContent);
        var errorMessage = GetErrorMessage(responseString);
        // The status is checked before any text match, so a 200 reply becomes Ok whatever
        // ErrorMessage contains.
        var codeAddPersonResult = DecodeAddPersonErrorString(httpResponseMessage.StatusCode, errorMessage);
        // Payload is set on failure too, to the decoded reason, so callers can switch on it
        // without checking Code first.
        return new PayloadWrapper<AddPersonCommandResult>
        {
            Code = httpResponseMessage.StatusCode,
            ErrorMessage = errorMessage,
            Payload = codeAddPersonResult
        };
    }

    /// <summary>
    /// Sends DELETE for one person; the result has a status and an error text but no payload.
    /// </summary>
    public async Task<PayloadWrapper> DeletePerson(AuthInfo authInfo,
        DeletePersonRequestParameters deletePersonRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (deletePersonRequestParameters == null)
            throw new ArgumentNullException(nameof(deletePersonRequestParameters));

        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        var relativePath = $"/api/faces/{deletePersonRequestParameters.PersonId}?" +
                           $"module={deletePersonRequestParameters.Module}";
        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestDeleteAsync(aux, urlsAddress, CancellationToken.None);
        return await DecodeResponse(httpResponseMessage);
    }

    /// <summary>
    /// Lists one portion of groups, built the same way as GetPersons but on the faces-groups path.
    /// </summary>
    public async Task<PayloadWrapper<FacesGroupsPortion>> GetGroups(AuthInfo authInfo,
        GetGroupsRequestParameters getGroupsRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (getGroupsRequestParameters == null)
            throw new ArgumentNullException(nameof(getGroupsRequestParameters));

        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        var relativePath = $"/api/faces-groups?portion={getGroupsRequestParameters.Portion}&" +
                           $"module={getGroupsRequestParameters.Module}";
        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestGetAsync(aux, urlsAddress, CancellationToken.None);
        return await DecodeResponse<FacesGroupsPortion>(httpResponseMessage);
    }

    /// <summary>
    /// Метод возвращает описание группы.
    /// </summary>
    public async Task<PayloadWrapper<DetailedGroupDescription>> GetGroup(AuthInfo authInfo,
        GetGroupRequestParameters getGroupRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (getGroupRequestParameters == null)
            throw new ArgumentNullException(nameof(getGroupRequestParameters));

        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        // GroupId is written unencoded as a path segment.
        var relativePath = $"/api/faces-groups/{getGroupRequestParameters.GroupId}?" +
                           $"module={getGroupRequestParameters.Module}";
        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        var httpResponseMessage = await ApiAuthenticator.RestGetAsync(aux, urlsAddress, CancellationToken.None);
        return await DecodeResponse<DetailedGroupDescription>(httpResponseMessage);
    }

    /// <summary>
    /// Метод обновляет группы, к которым привязан персона.
    /// </summary>
    public async Task<PayloadWrapper> UpdatePersonGroups(AuthInfo authInfo,
        UpdatePersonGroupRequestParameters updatePersonGroupRequestParameters)
    {
        if (authInfo == null)
            throw new ArgumentNullException(nameof(authInfo));

        if (updatePersonGroupRequestParameters == null)
            throw new ArgumentNullException(nameof(updatePersonGroupRequestParameters));

        // Read-modify-write: the whole person is fetched so that the PATCH body keeps every field
        // except Groups as the server last returned it.
        var getPersonRequestParameters  = new GetPersonRequestParameters()
        {
            PersonId = updatePersonGroupRequestParameters.PersonId,
            Module = updatePersonGroupRequestParameters.Module
        };

        var person = await GetPerson(authInfo, getPersonRequestParameters);

        // If the read fails, no PATCH is sent; the caller gets the read's status and error text.
        if(person.Code != HttpStatusCode.OK)
            return new PayloadWrapper(){Code = person.Code, ErrorMessage = person.ErrorMessage};
           
        var personDescription = person.Payload;
        // Groups is replaced, not merged; only each group's Id is copied, and an empty
        // GroupsToUpdate leaves the person with no groups. The Select is lazy and is enumerated
        // when the description is serialized just below.
        personDescription.Groups = updatePersonGroupRequestParameters.GroupsToUpdate
            .Select(g => new GroupId(){ Id = g.Id });

        // A fresh request object is authenticated here; the one GetPerson used stays inside that
        // call.
        var aux = new QueueRequest();
        ApiAuthenticator.Authenticate(aux, authInfo);
        var mediaType = "application/json";
        var content = new StringContent(
        	JsonConvert.SerializeObject(personDescription),
        	Encoding.UTF8, 
        	mediaType);
        var relativePath = $"/api/faces/{updatePersonGroupRequestParameters.PersonId}?" +
                           $"module={updatePersonGroupRequestParameters.Module}";
        var localUrl = UrlHelper.CombineUrl(_serverUrls.LocalUrl, relativePath);
        var externalUrl = UrlHelper.CombineUrl(_serverUrls.ExternalUrl, relativePath);
        var urlsAddress = new ServerUrls(localUrl, externalUrl);

        // PATCH goes to the same path GetPerson read from, with the modified full description as
        // its body.
        var httpResponseMessage = await ApiAuthenticator.RestPatchAsync(aux, urlsAddress, content, CancellationToken.None);
        return await DecodeResponse(httpResponseMessage);
    }

    /// <summary>
    /// Reads the whole body as UTF-8 before checking the status. Only exactly 200 counts as
    /// success, so a 201 or 204 reply ends up in the error branch and gets no payload.
    /// </summary>
    private async Task<PayloadWrapper<TPayload>> DecodeResponse<TPayload>(HttpResponseMessage httpResponseMessage)
    {
        var payloadWrapper = new PayloadWrapper<TPayload>
        {
            Code =  httpResponseMessage.StatusCode,
            ErrorMessage = string.Empty
        };
    
        var responseContent = await httpResponseMessage.Content.ReadAsByteArrayAsync();
        var responseString = Encoding.UTF8.GetString(responseContent);

        if (payloadWrapper.Code == HttpStatusCode.OK)
        {
            TPayload payLoad = JsonConvert.DeserializeObject<TPayload>(responseString);
            payloadWrapper.Payload = payLoad;
        }
        else
        {
            payloadWrapper.ErrorMessage = GetErrorMessage(responseString);
        }

        return payloadWrapper;
    }

    /// <summary>
    /// For replies without a payload, a 200 returns at once and the body is never read; any other
    /// status reads the body to get the error text.
    /// </summary>
    private async Task<PayloadWrapper> DecodeResponse(HttpResponseMessage httpResponseMessage)
    {
        var payloadWrapper = new PayloadWrapper()
        {
            Code = httpResponseMessage.StatusCode,
            ErrorMessage = string.Empty
        };

        if (payloadWrapper.Code == HttpStatusCode.OK)
            return payloadWrapper;

        var responseContent = await httpResponseMessage.Content.ReadAsByteArrayAsync();
        var responseString = Encoding.UTF8.GetString(responseContent);
        payloadWrapper.ErrorMessage = GetErrorMessage(responseString);
        return payloadWrapper;
    }

    /// <summary>
    /// Expects a JSON error object and returns its Error field. If deserialization yields null, as
    /// for a body of "null", the raw body is returned prefixed with "ERROR: ". A body that is not
    /// JSON makes DeserializeObject throw, and that exception leaves this method.
    /// </summary>
    private string GetErrorMessage(string jsonString)
    {
        var de = JsonConvert.DeserializeObject<RestErrorDescription>(jsonString);
        return de == null ? "ERROR: " + jsonString : de.Error;
    }

    /// <summary>
    /// Декодировать ошибку AddPerson
    /// </summary>
    private AddPersonCommandResult DecodeAddPersonErrorString(HttpStatusCode httpStatusCode, string addPersonErrorString)
    {
        if (httpStatusCode == HttpStatusCode.OK)
            return AddPersonCommandResult.Ok;

        // The texts are tested in this order with case-sensitive substring matching, and the first
        // match wins, so a message containing both the face-not-found and the blurred text maps to
        // FaceNoFound. The server's message must contain the same localized text as these
        // resources.
        if (addPersonErrorString.Contains(Strings.Plugins.FaceRecognitionLight.FaceNotFound))
            return AddPersonCommandResult.FaceNoFound;

        if (addPersonErrorString.Contains(Strings.Plugins.FaceRecognitionLight.FaceWrongAngle))
            return AddPersonCommandResult.FaceUpsideDown;

        if (addPersonErrorString.Contains(Strings.Plugins.FaceRecognitionLight.FaceBlurred))
            return AddPersonCommandResult.FaceBlurred;

        if (addPersonErrorString.Contains(Strings.Plugins.FaceRecognitionLight.FaceLowNorm))
            return AddPersonCommandResult.LowQuality;

        if (addPersonErrorString.Contains(Strings.Plugins.FaceRecognitionLight.FaceToSmall))
            return AddPersonCommandResult.SmallSize;

        // This text comes from a different resource group than the face-quality texts above.
        if (addPersonErrorString.Contains(Strings.FaceRecognitionPlugin.LicenseCountExceed))
            return AddPersonCommandResult.MaxPersonInDbReached;

        // Fallback for any non-200 reply whose text matches none of the known reasons.
        return AddPersonCommandResult.UnknowError;
    }
}
