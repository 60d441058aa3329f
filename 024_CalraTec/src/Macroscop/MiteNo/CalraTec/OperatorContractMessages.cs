// The request and response messages of IOperatorContract that its generated client (OperatorContractClient) builds and reads and that
// are not among the generated files: written from that client (the fields it sets, the result it reads).
using System;

namespace Macroscop.MiteNo.CalraTec
{
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAbscenceInWorkplace", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetAbscenceInWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string departmentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime startedOn;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForGraph", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForGraphRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string departmentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime endedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.Nullable<ViolationType> type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForPeriodByDepartmentsDetail", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForPeriodByDepartmentsDetailRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string departmentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime endedOn;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForPeriodByDepartments", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForPeriodByDepartmentsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] departmentsIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime endedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Nullable<ViolationType> type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDepartmentTree", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDepartmentTreeRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string departmentId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool isChild;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIsPresentInWorkplace", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetIsPresentInWorkplaceRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] departmentsIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime startedOn;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListOfViolationsByLogin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetListOfViolationsByLoginRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] departmentsIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime endedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Nullable<ViolationType> type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListOfViolations", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetListOfViolationsRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string userId;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string[] departmentsIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime endedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public System.Nullable<ViolationType> type;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhoto", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPhotoRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string UserId;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProblemDates", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProblemDatesRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string[] departmentsIds;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime startedOn;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime endedOn;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystematicViolationByLogin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSystematicViolationByLoginRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string login;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveSystematicViolationByLogin", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SaveSystematicViolationByLoginRequest
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string login;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double percentValue;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAbscenceInWorkplaceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetAbscenceInWorkplaceResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Absent[] GetAbscenceInWorkplaceResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForGraphResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForGraphResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DataForViolator[] GetDataForGraphResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForPeriodByDepartmentsDetailResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForPeriodByDepartmentsDetailResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DataForPeriodModel[] GetDataForPeriodByDepartmentsDetailResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDataForPeriodByDepartmentsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDataForPeriodByDepartmentsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DataForPeriodModel[] GetDataForPeriodByDepartmentsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDepartmentTreeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetDepartmentTreeResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DepartmentTreeModel[] GetDepartmentTreeResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetIsPresentInWorkplaceResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetIsPresentInWorkplaceResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DataOnPresenceInWorkplace[] GetIsPresentInWorkplaceResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListOfViolationsByLoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetListOfViolationsByLoginResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Violator[] GetListOfViolationsByLoginResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetListOfViolationsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetListOfViolationsResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Violator[] GetListOfViolationsResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetPhotoResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetPhotoResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public byte[] GetPhotoResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetProblemDatesResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetProblemDatesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public DataForViolator[] GetProblemDatesResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetSystematicViolationByLoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetSystematicViolationByLoginResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public double GetSystematicViolationByLoginResult;
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SaveSystematicViolationByLoginResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SaveSystematicViolationByLoginResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SaveSystematicViolationByLoginResult;
    }
}
