using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace CalraTec
{
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetVehiclesOfReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetVehiclesOfReportParametersRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;

        public GetVehiclesOfReportParametersRequest()
        {
        }

        public GetVehiclesOfReportParametersRequest(string reportId)
        {
            this.reportId = reportId;
        }
    }

    [MessageContract(IsWrapped=true, WrapperName="GetVehiclesOfReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class GetVehiclesOfReportParametersResponse
    {
        [XmlArrayItem("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlArray(IsNullable=true)]
        public string[] GetVehiclesOfReportParametersResult;

        public GetVehiclesOfReportParametersResponse()
        {
        }

        public GetVehiclesOfReportParametersResponse(string[] GetVehiclesOfReportParametersResult)
        {
            this.GetVehiclesOfReportParametersResult = GetVehiclesOfReportParametersResult;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetBranchOfReportParameters", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetBranchOfReportParametersRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string reportId;

        public GetBranchOfReportParametersRequest()
        {
        }

        public GetBranchOfReportParametersRequest(string reportId)
        {
            this.reportId = reportId;
        }
    }

    [MessageContract(IsWrapped=true, WrapperName="GetBranchOfReportParametersResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class GetBranchOfReportParametersResponse
    {
        [XmlArray(IsNullable=true), XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Branch"), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public BranchInfo[] GetBranchOfReportParametersResult;

        public GetBranchOfReportParametersResponse()
        {
        }

        public GetBranchOfReportParametersResponse(BranchInfo[] GetBranchOfReportParametersResult)
        {
            this.GetBranchOfReportParametersResult = GetBranchOfReportParametersResult;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetEmployeesOfReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetEmployeesOfReactionEventRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;

        public GetEmployeesOfReactionEventRequest()
        {
        }

        public GetEmployeesOfReactionEventRequest(string eventId)
        {
            this.eventId = eventId;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetEmployeeGroupsOfReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetEmployeeGroupsOfReactionEventRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;

        public GetEmployeeGroupsOfReactionEventRequest()
        {
        }

        public GetEmployeeGroupsOfReactionEventRequest(string eventId)
        {
            this.eventId = eventId;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetDriversOfReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetDriversOfReactionEventRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string eventId;

        public GetDriversOfReactionEventRequest()
        {
        }

        public GetDriversOfReactionEventRequest(string eventId)
        {
            this.eventId = eventId;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(IsWrapped=true, WrapperName="GetLogMessageSubtypesOfReactionEvent", WrapperNamespace="http://www.rusguardsecurity.ru"), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetLogMessageSubtypesOfReactionEventRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;

        public GetLogMessageSubtypesOfReactionEventRequest()
        {
        }

        public GetLogMessageSubtypesOfReactionEventRequest(string id)
        {
            this.id = id;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetSwitchedOffLogMessageSubtypesOfWorkplace", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetSwitchedOffLogMessageSubtypesOfWorkplaceRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;

        public GetSwitchedOffLogMessageSubtypesOfWorkplaceRequest()
        {
        }

        public GetSwitchedOffLogMessageSubtypesOfWorkplaceRequest(string id)
        {
            this.id = id;
        }
    }

    [MessageContract(IsWrapped=true, WrapperName="GetSwitchedOffLogMessageSubtypesOfWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetSwitchedOffLogMessageSubtypesOfWorkplaceResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlArray(IsNullable=true), XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.Log", IsNullable=false)]
        public LogMsgSubType[] GetSwitchedOffLogMessageSubtypesOfWorkplaceResult;

        public GetSwitchedOffLogMessageSubtypesOfWorkplaceResponse()
        {
        }

        public GetSwitchedOffLogMessageSubtypesOfWorkplaceResponse(LogMsgSubType[] GetSwitchedOffLogMessageSubtypesOfWorkplaceResult)
        {
            this.GetSwitchedOffLogMessageSubtypesOfWorkplaceResult = GetSwitchedOffLogMessageSubtypesOfWorkplaceResult;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetSwitchedOffLogDriversOfWorkplaceResponse", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetSwitchedOffLogDriversOfWorkplaceResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlArrayItem("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false), XmlArray(IsNullable=true)]
        public string[] GetSwitchedOffLogDriversOfWorkplaceResult;

        public GetSwitchedOffLogDriversOfWorkplaceResponse()
        {
        }

        public GetSwitchedOffLogDriversOfWorkplaceResponse(string[] GetSwitchedOffLogDriversOfWorkplaceResult)
        {
            this.GetSwitchedOffLogDriversOfWorkplaceResult = GetSwitchedOffLogDriversOfWorkplaceResult;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetRemoteTerminalInfoByWorkplaceModuleId", WrapperNamespace="http://www.rusguardsecurity.ru"), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class GetRemoteTerminalInfoByWorkplaceModuleIdRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string moduleId;

        public GetRemoteTerminalInfoByWorkplaceModuleIdRequest()
        {
        }

        public GetRemoteTerminalInfoByWorkplaceModuleIdRequest(string moduleId)
        {
            this.moduleId = moduleId;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), DebuggerStepThrough, MessageContract(IsWrapped=true, WrapperName="GetRemoteTerminalInfoByWorkplaceModuleIdResponse", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetRemoteTerminalInfoByWorkplaceModuleIdResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlElement(IsNullable=true)]
        public RemoteTerminalInfo GetRemoteTerminalInfoByWorkplaceModuleIdResult;

        public GetRemoteTerminalInfoByWorkplaceModuleIdResponse()
        {
        }

        public GetRemoteTerminalInfoByWorkplaceModuleIdResponse(RemoteTerminalInfo GetRemoteTerminalInfoByWorkplaceModuleIdResult)
        {
            this.GetRemoteTerminalInfoByWorkplaceModuleIdResult = GetRemoteTerminalInfoByWorkplaceModuleIdResult;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetReactionEventsFromDevices", WrapperNamespace="http://www.rusguardsecurity.ru"), DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetReactionEventsFromDevicesRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;

        public GetReactionEventsFromDevicesRequest()
        {
        }

        public GetReactionEventsFromDevicesRequest(string id)
        {
            this.id = id;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetReactionEventsFromDevicesResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetReactionEventsFromDevicesResponse
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlElement(IsNullable=true)]
        public ReactionEventsFromDevicesSlimInfo GetReactionEventsFromDevicesResult;

        public GetReactionEventsFromDevicesResponse()
        {
        }

        public GetReactionEventsFromDevicesResponse(ReactionEventsFromDevicesSlimInfo GetReactionEventsFromDevicesResult)
        {
            this.GetReactionEventsFromDevicesResult = GetReactionEventsFromDevicesResult;
        }
    }

    [DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), MessageContract(IsWrapped=true, WrapperName="GetLicense", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetLicenseRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlElement(IsNullable=true)]
        public string moduleID;
        [XmlElement(IsNullable=true), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=1)]
        public string elementID;

        public GetLicenseRequest()
        {
        }

        public GetLicenseRequest(string moduleID, string elementID)
        {
            this.moduleID = moduleID;
            this.elementID = elementID;
        }
    }

    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetLicenseResponse", WrapperNamespace="http://www.rusguardsecurity.ru")]
    public class GetLicenseResponse
    {
        [XmlElement(IsNullable=true), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public License GetLicenseResult;

        public GetLicenseResponse()
        {
        }

        public GetLicenseResponse(License GetLicenseResult)
        {
            this.GetLicenseResult = GetLicenseResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, MessageContract(IsWrapped=true, WrapperName="GetVariable", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced)]
    public class GetVariableRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlElement(IsNullable=true)]
        public string name;

        public GetVariableRequest()
        {
        }

        public GetVariableRequest(string name)
        {
            this.name = name;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetVariableResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), DebuggerStepThrough]
    public class GetVariableResponse
    {
        [XmlElement(IsNullable=true), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public VariableInfo GetVariableResult;

        public GetVariableResponse()
        {
        }

        public GetVariableResponse(VariableInfo GetVariableResult)
        {
            this.GetVariableResult = GetVariableResult;
        }
    }

    [DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(IsWrapped=true, WrapperName="GetChildrenNets", WrapperNamespace="http://www.rusguardsecurity.ru"), GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class GetChildrenNetsRequest
    {
        [MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0)]
        public string id;

        public GetChildrenNetsRequest()
        {
        }

        public GetChildrenNetsRequest(string id)
        {
            this.id = id;
        }
    }

    [MessageContract(IsWrapped=true, WrapperName="GetAllNetsResponse", WrapperNamespace="http://www.rusguardsecurity.ru"), EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class GetAllNetsResponse
    {
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity"), MessageBodyMember(Namespace="http://www.rusguardsecurity.ru", Order=0), XmlArray(IsNullable=true)]
        public LNetInfo[] GetAllNetsResult;

        public GetAllNetsResponse()
        {
        }

        public GetAllNetsResponse(LNetInfo[] GetAllNetsResult)
        {
            this.GetAllNetsResult = GetAllNetsResult;
        }
    }
}
