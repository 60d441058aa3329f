namespace CalraTec
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetEmployeeGroupsForAlcoGroup", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class GetEmployeeGroupsForAlcoGroupRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string groupID;

        public GetEmployeeGroupsForAlcoGroupRequest()
        {
        }

        public GetEmployeeGroupsForAlcoGroupRequest(string groupID)
        {
            this.groupID = groupID;
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class OperatorContractClient : System.ServiceModel.ClientBase<IOperatorContract>, IOperatorContract
{
    public OperatorContractClient() {
    }

    public OperatorContractClient(string endpointConfigurationName) :
            base(endpointConfigurationName) {
    }

    public OperatorContractClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
    }

    public OperatorContractClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress) {
    }

    public OperatorContractClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress) {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetDepartmentTreeResponse IOperatorContract.GetDepartmentTree(GetDepartmentTreeRequest request) {
        return base.Channel.GetDepartmentTree(request);
    }

    public DepartmentTreeModel[] GetDepartmentTree(string departmentId, bool isChild) {

        GetDepartmentTreeRequest inValue = new GetDepartmentTreeRequest();

        inValue.departmentId = departmentId;
        inValue.isChild = isChild;
        GetDepartmentTreeResponse retVal = ((IOperatorContract)(this)).GetDepartmentTree(inValue);
        return retVal.GetDepartmentTreeResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetDepartmentTreeResponse> IOperatorContract.GetDepartmentTreeAsync(GetDepartmentTreeRequest request) {
        return base.Channel.GetDepartmentTreeAsync(request);
    }

    public System.Threading.Tasks.Task<GetDepartmentTreeResponse> GetDepartmentTreeAsync(string departmentId, bool isChild) {

        GetDepartmentTreeRequest inValue = new GetDepartmentTreeRequest();

        inValue.departmentId = departmentId;
        inValue.isChild = isChild;
        return ((IOperatorContract)(this)).GetDepartmentTreeAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetDataForPeriodByDepartmentsResponse IOperatorContract.GetDataForPeriodByDepartments(GetDataForPeriodByDepartmentsRequest request) {
        return base.Channel.GetDataForPeriodByDepartments(request);
    }

    public DataForPeriodModel[] GetDataForPeriodByDepartments(string login, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetDataForPeriodByDepartmentsRequest inValue = new GetDataForPeriodByDepartmentsRequest();

        inValue.login = login;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        GetDataForPeriodByDepartmentsResponse retVal = ((IOperatorContract)(this)).GetDataForPeriodByDepartments(inValue);
        return retVal.GetDataForPeriodByDepartmentsResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsResponse> IOperatorContract.GetDataForPeriodByDepartmentsAsync(GetDataForPeriodByDepartmentsRequest request) {
        return base.Channel.GetDataForPeriodByDepartmentsAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsResponse> GetDataForPeriodByDepartmentsAsync(string login, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetDataForPeriodByDepartmentsRequest inValue = new GetDataForPeriodByDepartmentsRequest();

        inValue.login = login;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        return ((IOperatorContract)(this)).GetDataForPeriodByDepartmentsAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetDataForPeriodByDepartmentsDetailResponse IOperatorContract.GetDataForPeriodByDepartmentsDetail(GetDataForPeriodByDepartmentsDetailRequest request) {
        return base.Channel.GetDataForPeriodByDepartmentsDetail(request);
    }

    public DataForPeriodModel[] GetDataForPeriodByDepartmentsDetail(string login, string departmentId, System.DateTime startedOn, System.DateTime endedOn) {

        GetDataForPeriodByDepartmentsDetailRequest inValue = new GetDataForPeriodByDepartmentsDetailRequest();

        inValue.login = login;
        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        GetDataForPeriodByDepartmentsDetailResponse retVal = ((IOperatorContract)(this)).GetDataForPeriodByDepartmentsDetail(inValue);
        return retVal.GetDataForPeriodByDepartmentsDetailResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsDetailResponse> IOperatorContract.GetDataForPeriodByDepartmentsDetailAsync(GetDataForPeriodByDepartmentsDetailRequest request) {
        return base.Channel.GetDataForPeriodByDepartmentsDetailAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataForPeriodByDepartmentsDetailResponse> GetDataForPeriodByDepartmentsDetailAsync(string login, string departmentId, System.DateTime startedOn, System.DateTime endedOn) {

        GetDataForPeriodByDepartmentsDetailRequest inValue = new GetDataForPeriodByDepartmentsDetailRequest();

        inValue.login = login;
        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        return ((IOperatorContract)(this)).GetDataForPeriodByDepartmentsDetailAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetIsPresentInWorkplaceResponse IOperatorContract.GetIsPresentInWorkplace(GetIsPresentInWorkplaceRequest request) {
        return base.Channel.GetIsPresentInWorkplace(request);
    }

    public DataOnPresenceInWorkplace[] GetIsPresentInWorkplace(string[] departmentsIds, System.DateTime startedOn) {

        GetIsPresentInWorkplaceRequest inValue = new GetIsPresentInWorkplaceRequest();

        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        GetIsPresentInWorkplaceResponse retVal = ((IOperatorContract)(this)).GetIsPresentInWorkplace(inValue);
        return retVal.GetIsPresentInWorkplaceResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetIsPresentInWorkplaceResponse> IOperatorContract.GetIsPresentInWorkplaceAsync(GetIsPresentInWorkplaceRequest request) {
        return base.Channel.GetIsPresentInWorkplaceAsync(request);
    }

    public System.Threading.Tasks.Task<GetIsPresentInWorkplaceResponse> GetIsPresentInWorkplaceAsync(string[] departmentsIds, System.DateTime startedOn) {

        GetIsPresentInWorkplaceRequest inValue = new GetIsPresentInWorkplaceRequest();

        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        return ((IOperatorContract)(this)).GetIsPresentInWorkplaceAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetAbscenceInWorkplaceResponse IOperatorContract.GetAbscenceInWorkplace(GetAbscenceInWorkplaceRequest request) {
        return base.Channel.GetAbscenceInWorkplace(request);
    }

    public Absent[] GetAbscenceInWorkplace(string departmentId, System.DateTime startedOn) {

        GetAbscenceInWorkplaceRequest inValue = new GetAbscenceInWorkplaceRequest();

        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        GetAbscenceInWorkplaceResponse retVal = ((IOperatorContract)(this)).GetAbscenceInWorkplace(inValue);
        return retVal.GetAbscenceInWorkplaceResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetAbscenceInWorkplaceResponse> IOperatorContract.GetAbscenceInWorkplaceAsync(GetAbscenceInWorkplaceRequest request) {
        return base.Channel.GetAbscenceInWorkplaceAsync(request);
    }

    public System.Threading.Tasks.Task<GetAbscenceInWorkplaceResponse> GetAbscenceInWorkplaceAsync(string departmentId, System.DateTime startedOn) {

        GetAbscenceInWorkplaceRequest inValue = new GetAbscenceInWorkplaceRequest();

        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        return ((IOperatorContract)(this)).GetAbscenceInWorkplaceAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetDataForGraphResponse IOperatorContract.GetDataForGraph(GetDataForGraphRequest request) {
        return base.Channel.GetDataForGraph(request);
    }

    public DataForViolator[] GetDataForGraph(string departmentId, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetDataForGraphRequest inValue = new GetDataForGraphRequest();

        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        GetDataForGraphResponse retVal = ((IOperatorContract)(this)).GetDataForGraph(inValue);
        return retVal.GetDataForGraphResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetDataForGraphResponse> IOperatorContract.GetDataForGraphAsync(GetDataForGraphRequest request) {
        return base.Channel.GetDataForGraphAsync(request);
    }

    public System.Threading.Tasks.Task<GetDataForGraphResponse> GetDataForGraphAsync(string departmentId, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetDataForGraphRequest inValue = new GetDataForGraphRequest();

        inValue.departmentId = departmentId;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        return ((IOperatorContract)(this)).GetDataForGraphAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetProblemDatesResponse IOperatorContract.GetProblemDates(GetProblemDatesRequest request) {
        return base.Channel.GetProblemDates(request);
    }

    public DataForViolator[] GetProblemDates(string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn) {

        GetProblemDatesRequest inValue = new GetProblemDatesRequest();

        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        GetProblemDatesResponse retVal = ((IOperatorContract)(this)).GetProblemDates(inValue);
        return retVal.GetProblemDatesResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetProblemDatesResponse> IOperatorContract.GetProblemDatesAsync(GetProblemDatesRequest request) {
        return base.Channel.GetProblemDatesAsync(request);
    }

    public System.Threading.Tasks.Task<GetProblemDatesResponse> GetProblemDatesAsync(string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn) {

        GetProblemDatesRequest inValue = new GetProblemDatesRequest();

        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        return ((IOperatorContract)(this)).GetProblemDatesAsync(inValue);
    }

    public double GetSystematicViolation(string userId) {
        return base.Channel.GetSystematicViolation(userId);
    }

    public System.Threading.Tasks.Task<double> GetSystematicViolationAsync(string userId) {
        return base.Channel.GetSystematicViolationAsync(userId);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetSystematicViolationByLoginResponse IOperatorContract.GetSystematicViolationByLogin(GetSystematicViolationByLoginRequest request) {
        return base.Channel.GetSystematicViolationByLogin(request);
    }

    public double GetSystematicViolationByLogin(string login) {

        GetSystematicViolationByLoginRequest inValue = new GetSystematicViolationByLoginRequest();

        inValue.login = login;
        GetSystematicViolationByLoginResponse retVal = ((IOperatorContract)(this)).GetSystematicViolationByLogin(inValue);
        return retVal.GetSystematicViolationByLoginResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetSystematicViolationByLoginResponse> IOperatorContract.GetSystematicViolationByLoginAsync(GetSystematicViolationByLoginRequest request) {
        return base.Channel.GetSystematicViolationByLoginAsync(request);
    }

    public System.Threading.Tasks.Task<GetSystematicViolationByLoginResponse> GetSystematicViolationByLoginAsync(string login) {

        GetSystematicViolationByLoginRequest inValue = new GetSystematicViolationByLoginRequest();

        inValue.login = login;
        return ((IOperatorContract)(this)).GetSystematicViolationByLoginAsync(inValue);
    }

    public int SaveSystematicViolation(string userId, double percentValue) {
        return base.Channel.SaveSystematicViolation(userId, percentValue);
    }

    public System.Threading.Tasks.Task<int> SaveSystematicViolationAsync(string userId, double percentValue) {
        return base.Channel.SaveSystematicViolationAsync(userId, percentValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    SaveSystematicViolationByLoginResponse IOperatorContract.SaveSystematicViolationByLogin(SaveSystematicViolationByLoginRequest request) {
        return base.Channel.SaveSystematicViolationByLogin(request);
    }

    public int SaveSystematicViolationByLogin(string login, double percentValue) {

        SaveSystematicViolationByLoginRequest inValue = new SaveSystematicViolationByLoginRequest();

        inValue.login = login;
        inValue.percentValue = percentValue;
        SaveSystematicViolationByLoginResponse retVal = ((IOperatorContract)(this)).SaveSystematicViolationByLogin(inValue);
        return retVal.SaveSystematicViolationByLoginResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveSystematicViolationByLoginResponse> IOperatorContract.SaveSystematicViolationByLoginAsync(SaveSystematicViolationByLoginRequest request) {
        return base.Channel.SaveSystematicViolationByLoginAsync(request);
    }

    public System.Threading.Tasks.Task<SaveSystematicViolationByLoginResponse> SaveSystematicViolationByLoginAsync(string login, double percentValue) {

        SaveSystematicViolationByLoginRequest inValue = new SaveSystematicViolationByLoginRequest();

        inValue.login = login;
        inValue.percentValue = percentValue;
        return ((IOperatorContract)(this)).SaveSystematicViolationByLoginAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetListOfViolationsResponse IOperatorContract.GetListOfViolations(GetListOfViolationsRequest request) {
        return base.Channel.GetListOfViolations(request);
    }

    public Violator[] GetListOfViolations(string userId, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetListOfViolationsRequest inValue = new GetListOfViolationsRequest();

        inValue.userId = userId;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        GetListOfViolationsResponse retVal = ((IOperatorContract)(this)).GetListOfViolations(inValue);
        return retVal.GetListOfViolationsResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetListOfViolationsResponse> IOperatorContract.GetListOfViolationsAsync(GetListOfViolationsRequest request) {
        return base.Channel.GetListOfViolationsAsync(request);
    }

    public System.Threading.Tasks.Task<GetListOfViolationsResponse> GetListOfViolationsAsync(string userId, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetListOfViolationsRequest inValue = new GetListOfViolationsRequest();

        inValue.userId = userId;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        return ((IOperatorContract)(this)).GetListOfViolationsAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetListOfViolationsByLoginResponse IOperatorContract.GetListOfViolationsByLogin(GetListOfViolationsByLoginRequest request) {
        return base.Channel.GetListOfViolationsByLogin(request);
    }

    public Violator[] GetListOfViolationsByLogin(string login, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetListOfViolationsByLoginRequest inValue = new GetListOfViolationsByLoginRequest();

        inValue.login = login;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        GetListOfViolationsByLoginResponse retVal = ((IOperatorContract)(this)).GetListOfViolationsByLogin(inValue);
        return retVal.GetListOfViolationsByLoginResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetListOfViolationsByLoginResponse> IOperatorContract.GetListOfViolationsByLoginAsync(GetListOfViolationsByLoginRequest request) {
        return base.Channel.GetListOfViolationsByLoginAsync(request);
    }

    public System.Threading.Tasks.Task<GetListOfViolationsByLoginResponse> GetListOfViolationsByLoginAsync(string login, string[] departmentsIds, System.DateTime startedOn, System.DateTime endedOn, System.Nullable<ViolationType> type) {

        GetListOfViolationsByLoginRequest inValue = new GetListOfViolationsByLoginRequest();

        inValue.login = login;
        inValue.departmentsIds = departmentsIds;
        inValue.startedOn = startedOn;
        inValue.endedOn = endedOn;
        inValue.type = type;
        return ((IOperatorContract)(this)).GetListOfViolationsByLoginAsync(inValue);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetPhotoResponse IOperatorContract.GetPhoto(GetPhotoRequest request) {
        return base.Channel.GetPhoto(request);
    }

    public byte[] GetPhoto(string UserId) {

        GetPhotoRequest inValue = new GetPhotoRequest();

        inValue.UserId = UserId;
        GetPhotoResponse retVal = ((IOperatorContract)(this)).GetPhoto(inValue);
        return retVal.GetPhotoResult;
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetPhotoResponse> IOperatorContract.GetPhotoAsync(GetPhotoRequest request) {
        return base.Channel.GetPhotoAsync(request);
    }

    public System.Threading.Tasks.Task<GetPhotoResponse> GetPhotoAsync(string UserId) {

        GetPhotoRequest inValue = new GetPhotoRequest();

        inValue.UserId = UserId;
        return ((IOperatorContract)(this)).GetPhotoAsync(inValue);
    }
}
