// The Orion Pro integration module's data types and answers, written from the plug-in's calls (the
// generated proxy was not in the sources).
using System;
using System.Xml.Serialization;

namespace OrionWsdlService
{
    /// <summary>Every answer of the module: whether the call succeeded, its result, or the error.</summary>
    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TOperationResult<T>
    {
        public bool Success { get; set; }

        public T OperationResult { get; set; }

        public TServiceError ServiceError { get; set; }
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TOperationResultString : TOperationResult<string>
    {
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TServiceError
    {
        public string Description { get; set; }

        public string InnerExceptionMessage { get; set; }
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TPersonData
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public DateTime BirthDate { get; set; }

        public string TabNum { get; set; }

        public int CompanyId { get; set; }

        public bool IsDismissed { get; set; }

        public byte[] Photo { get; set; }
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TCompany
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TSection
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>A device item of a section; ItemType is READER, LOOP, RELAY, ...</summary>
    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TDeviceItem
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string ItemType { get; set; }
    }

    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TEventType
    {
        public int Id { get; set; }

        public string Description { get; set; }

        public bool IsAlarm { get; set; }
    }

    /// <summary>An event of the module's log: where and when, and for a pass, who, how and why refused.</summary>
    [XmlType(Namespace = OrionProNamespace.Value)]
    public class TEvent
    {
        public int EventId { get; set; }

        public DateTime EventDate { get; set; }

        public int EventTypeId { get; set; }

        public int SectionId { get; set; }

        public int ItemId { get; set; }

        public string ItemName { get; set; }

        public string Description { get; set; }

        public string CardNo { get; set; }

        public TPersonData Person { get; set; }

        public int PassMode { get; set; }

        public bool IsBlocked { get; set; }

        public bool IsNoRights { get; set; }

        public bool IsBrokenAntipassback { get; set; }

        public bool IsBrokenTimeWindow { get; set; }

        public bool IsExpired { get; set; }

        public bool IsAdditionalCodeInputError { get; set; }

        public bool IsDuressCode { get; set; }

        public bool IsConfirmationCodeError { get; set; }

        public bool IsConfirmationWaiting { get; set; }
    }

    public class OrionResponse<T>
    {
        public T @return;
    }

    public class GetLoginTokenResponse : OrionResponse<TOperationResultString>
    {
    }

    public class GetPersonsCountResponse : OrionResponse<TOperationResult<int>>
    {
    }

    public class GetPersonsResponse : OrionResponse<TOperationResult<TPersonData[]>>
    {
    }

    public class GetPersonByIdResponse : OrionResponse<TOperationResult<TPersonData>>
    {
    }

    public class GetCompaniesResponse : OrionResponse<TOperationResult<TCompany[]>>
    {
    }

    public class GetCompanyByIdResponse : OrionResponse<TOperationResult<TCompany>>
    {
    }

    public class GetSectionsResponse : OrionResponse<TOperationResult<TSection[]>>
    {
    }

    public class GetSectionItemsResponse : OrionResponse<TOperationResult<TDeviceItem[]>>
    {
    }
}
