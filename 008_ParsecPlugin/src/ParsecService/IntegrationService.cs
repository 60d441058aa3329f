// The Parsec integration service's SOAP contract and client (the generated proxy was not in the
// sources), written from the plug-in's calls: a session by domain and login, the organisation tree
// with its persons, a person with photo, a person's schedule fixes, an org unit. The task-based calls
// run the operation on the thread pool: Mono's WCF client sends a task-based operation but hands back
// no task. Mono reads XmlSerializerFormat only on the operations, so each carries it.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace ParsecService
{
    [ServiceContract(Namespace = IntegrationNamespace.Value)]
    public interface IntegrationServiceSoap
    {
        [OperationContract(Action = IntegrationNamespace.Value + "/OpenSession"), XmlSerializerFormat]
        Guid OpenSession(string domain, string userName, string password);

        [OperationContract(Action = IntegrationNamespace.Value + "/CloseSession"), XmlSerializerFormat]
        void CloseSession(Guid sessionID);

        [OperationContract(Action = IntegrationNamespace.Value + "/GetOrgUnitsHierarhyWithPersons"), XmlSerializerFormat]
        BaseObject[] GetOrgUnitsHierarhyWithPersons(Guid sessionID);

        [OperationContract(Action = IntegrationNamespace.Value + "/GetOrgUnitsHierarhy"), XmlSerializerFormat]
        OrgUnit[] GetOrgUnitsHierarhy(Guid sessionID);

        [OperationContract(Action = IntegrationNamespace.Value + "/GetOrgUnit"), XmlSerializerFormat]
        OrgUnit GetOrgUnit(Guid sessionID, Guid orgUnitID);

        [OperationContract(Action = IntegrationNamespace.Value + "/GetPerson"), XmlSerializerFormat]
        PersonWithPhoto GetPerson(Guid sessionID, Guid personID);

        [OperationContract(Action = IntegrationNamespace.Value + "/GetPersonScheduleFixes"), XmlSerializerFormat]
        PersonScheduleFix[] GetPersonScheduleFixes(Guid sessionID, Guid personID);
    }

    internal static class IntegrationNamespace
    {
        public const string Value = "urn:ParsecIntegrationService";
    }

    public class IntegrationServiceSoapClient : ClientBase<IntegrationServiceSoap>
    {
        public IntegrationServiceSoapClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Task<Guid> OpenSessionAsync(string domain, string userName, string password)
        {
            return Task.Run(() => Channel.OpenSession(domain, userName, password));
        }

        public void CloseSession(Guid sessionID)
        {
            Channel.CloseSession(sessionID);
        }

        public Task<GetOrgUnitsHierarhyWithPersonsResponse> GetOrgUnitsHierarhyWithPersonsAsync(Guid sessionID)
        {
            return Task.Run(() => new GetOrgUnitsHierarhyWithPersonsResponse { Body = { GetOrgUnitsHierarhyWithPersonsResult = Channel.GetOrgUnitsHierarhyWithPersons(sessionID) } });
        }

        public Task<GetOrgUnitsHierarhyResponse> GetOrgUnitsHierarhyAsync(Guid sessionID)
        {
            return Task.Run(() => new GetOrgUnitsHierarhyResponse { Body = { GetOrgUnitsHierarhyResult = Channel.GetOrgUnitsHierarhy(sessionID) } });
        }

        public Task<GetOrgUnitResponse> GetOrgUnitAsync(Guid sessionID, Guid orgUnitID)
        {
            return Task.Run(() => new GetOrgUnitResponse { Body = { GetOrgUnitResult = Channel.GetOrgUnit(sessionID, orgUnitID) } });
        }

        public Task<GetPersonResponse> GetPersonAsync(Guid sessionID, Guid personID)
        {
            return Task.Run(() => new GetPersonResponse { Body = { GetPersonResult = Channel.GetPerson(sessionID, personID) } });
        }

        public Task<GetPersonScheduleFixesResponse> GetPersonScheduleFixesAsync(Guid sessionID, Guid personID)
        {
            return Task.Run(() => new GetPersonScheduleFixesResponse { Body = { GetPersonScheduleFixesResult = Channel.GetPersonScheduleFixes(sessionID, personID) } });
        }
    }
}
