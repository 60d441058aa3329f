using System.Threading.Tasks;
using ExternalSystemDataSync.Rest.JsonObjects;
using Gardalor;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;

/// <summary>The face module's REST API under a system user's credentials, as the assistant's requests use it.</summary>
internal interface IMessengerBotRestClient
{
    Task<PayloadWrapper<FacesPortion>> GetPersons(AuthInfo authInfo, GetPersonsRequestParameters personsRequestParameters);

    Task<PayloadWrapper<FacesPortion>> GetPersonsByName(AuthInfo authInfo, GetPersonsByNameRequestParameters personsByNameRequestParameters);

    Task<PayloadWrapper<DetailedPersonDescription>> GetPerson(AuthInfo authInfo, GetPersonRequestParameters personRequestParameters);

    Task<PayloadWrapper<AddPersonCommandResult>> AddPerson(AuthInfo authInfo, AddPersonRequestParameters addPersonRequestParameters);

    Task<PayloadWrapper> DeletePerson(AuthInfo authInfo, DeletePersonRequestParameters deletePersonRequestParameters);

    Task<PayloadWrapper<FacesGroupsPortion>> GetGroups(AuthInfo authInfo, GetGroupsRequestParameters getGroupsRequestParameters);

    Task<PayloadWrapper<DetailedGroupDescription>> GetGroup(AuthInfo authInfo, GetGroupRequestParameters getGroupRequestParameters);
}
