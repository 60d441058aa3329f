// The Orion Pro integration module's SOAP client, written from the plug-in's calls. The task-based
// calls run the operation on the thread pool: Mono's WCF client sends a task-based operation but
// hands back no task.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace OrionWsdlService
{
    public class OrionProClient : ClientBase<IOrionPro>
    {
        public OrionProClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Task<GetLoginTokenResponse> GetLoginTokenAsync(string login, string passwordHash)
        {
            return Task.Run(() => new GetLoginTokenResponse { @return = Channel.GetLoginToken(login, passwordHash) });
        }

        public Task<GetPersonsCountResponse> GetPersonsCountAsync(string token)
        {
            return Task.Run(() => new GetPersonsCountResponse { @return = Channel.GetPersonsCount(token) });
        }

        public Task<GetPersonsResponse> GetPersonsAsync(bool isIndexedBy, int offset, int count, string[] filter, bool allInfo, bool size, string token)
        {
            return Task.Run(() => new GetPersonsResponse { @return = Channel.GetPersons(isIndexedBy, offset, count, filter, allInfo, size, token) });
        }

        public Task<GetPersonByIdResponse> GetPersonByIdAsync(int id, bool forUpdate, string token)
        {
            return Task.Run(() => new GetPersonByIdResponse { @return = Channel.GetPersonById(id, forUpdate, token) });
        }

        public Task<GetCompaniesResponse> GetCompaniesAsync(bool recursive, bool size, string token)
        {
            return Task.Run(() => new GetCompaniesResponse { @return = Channel.GetCompanies(recursive, size, token) });
        }

        public Task<GetCompanyByIdResponse> GetCompanyByIdAsync(int id, bool forUpdate, bool collectEmployees, string token)
        {
            return Task.Run(() => new GetCompanyByIdResponse { @return = Channel.GetCompanyById(id, forUpdate, collectEmployees, token) });
        }

        public Task<GetSectionsResponse> GetSectionsAsync(string token)
        {
            return Task.Run(() => new GetSectionsResponse { @return = Channel.GetSections(token) });
        }

        public Task<GetSectionItemsResponse> GetSectionItemsAsync(TSection section, string token)
        {
            return Task.Run(() => new GetSectionItemsResponse { @return = Channel.GetSectionItems(section, token) });
        }

        public TOperationResult<TEventType[]> GetEventTypes(string token)
        {
            return Channel.GetEventTypes(token);
        }

        public TOperationResult<int> GetEventsCount(DateTime beginDate, DateTime endDate, string token)
        {
            return Channel.GetEventsCount(beginDate, endDate, token);
        }

        public TOperationResult<TEvent[]> GetEvents(DateTime beginDate, DateTime endDate, int offset, int count, string token)
        {
            return Channel.GetEvents(beginDate, endDate, offset, count, token);
        }
    }
}
