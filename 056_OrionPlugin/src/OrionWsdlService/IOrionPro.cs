// The Orion Pro integration module's SOAP contract, written from the plug-in's calls (the generated
// proxy was not in the sources). Document/literal over the XmlSerializer; Mono's WCF client reads
// XmlSerializerFormat only on the operations, so each carries it.
using System;
using System.ServiceModel;

namespace OrionWsdlService
{
    [ServiceContract(Namespace = OrionProNamespace.Value)]
    public interface IOrionPro
    {
        [OperationContract, XmlSerializerFormat]
        TOperationResultString GetLoginToken(string login, string passwordHash);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<int> GetPersonsCount(string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TPersonData[]> GetPersons(bool isIndexedBy, int offset, int count, string[] filter, bool allInfo, bool size, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TPersonData> GetPersonById(int id, bool forUpdate, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TCompany[]> GetCompanies(bool recursive, bool size, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TCompany> GetCompanyById(int id, bool forUpdate, bool collectEmployees, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TSection[]> GetSections(string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TDeviceItem[]> GetSectionItems(TSection section, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TEventType[]> GetEventTypes(string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<int> GetEventsCount(DateTime beginDate, DateTime endDate, string token);

        [OperationContract, XmlSerializerFormat]
        TOperationResult<TEvent[]> GetEvents(DateTime beginDate, DateTime endDate, int offset, int count, string token);
    }

    internal static class OrionProNamespace
    {
        public const string Value = "urn:OrionPro";
    }
}
