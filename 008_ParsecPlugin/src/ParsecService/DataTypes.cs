// The Parsec integration service's data types and answers (the generated proxy was not in the
// sources), written from the plug-in's calls.
using System;
using System.Xml.Serialization;

namespace ParsecService
{
    [XmlType(Namespace = IntegrationNamespace.Value)]
    [XmlInclude(typeof(OrgUnit)), XmlInclude(typeof(Person)), XmlInclude(typeof(PersonWithPhoto))]
    public class BaseObject
    {
        public Guid ID { get; set; }
    }

    [XmlType(Namespace = IntegrationNamespace.Value)]
    public class OrgUnit : BaseObject
    {
        public Guid PARENT_ID { get; set; }

        public string NAME { get; set; }
    }

    [XmlType(Namespace = IntegrationNamespace.Value)]
    public class Person : BaseObject
    {
        public Guid ORG_ID { get; set; }

        public string LAST_NAME { get; set; }

        public string FIRST_NAME { get; set; }

        public string MIDDLE_NAME { get; set; }
    }

    [XmlType(Namespace = IntegrationNamespace.Value)]
    public class PersonWithPhoto : Person
    {
        public byte[] PHOTO { get; set; }
    }

    /// <summary>A fix of a person's schedule, of a type (TYPE_ID).</summary>
    [XmlType(Namespace = IntegrationNamespace.Value)]
    public class PersonScheduleFix
    {
        public int TYPE_ID { get; set; }
    }

    public class GetOrgUnitsHierarhyWithPersonsResponse
    {
        public GetOrgUnitsHierarhyWithPersonsResponseBody Body { get; } = new GetOrgUnitsHierarhyWithPersonsResponseBody();
    }

    public class GetOrgUnitsHierarhyWithPersonsResponseBody
    {
        public BaseObject[] GetOrgUnitsHierarhyWithPersonsResult;
    }

    public class GetOrgUnitsHierarhyResponse
    {
        public GetOrgUnitsHierarhyResponseBody Body { get; } = new GetOrgUnitsHierarhyResponseBody();
    }

    public class GetOrgUnitsHierarhyResponseBody
    {
        public OrgUnit[] GetOrgUnitsHierarhyResult;
    }

    public class GetOrgUnitResponse
    {
        public GetOrgUnitResponseBody Body { get; } = new GetOrgUnitResponseBody();
    }

    public class GetOrgUnitResponseBody
    {
        public OrgUnit GetOrgUnitResult;
    }

    public class GetPersonResponse
    {
        public GetPersonResponseBody Body { get; } = new GetPersonResponseBody();
    }

    public class GetPersonResponseBody
    {
        public PersonWithPhoto GetPersonResult;
    }

    public class GetPersonScheduleFixesResponse
    {
        public GetPersonScheduleFixesResponseBody Body { get; } = new GetPersonScheduleFixesResponseBody();
    }

    public class GetPersonScheduleFixesResponseBody
    {
        public PersonScheduleFix[] GetPersonScheduleFixesResult;
    }
}
