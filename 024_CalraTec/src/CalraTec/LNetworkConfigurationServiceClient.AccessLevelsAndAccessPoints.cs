/*
 * Forwards access-control, branch, violation-plan and workplace operations to a WCF service
 * endpoint through the Channel property that ClientBase supplies. Most operations come as a pair.
 * An explicit ILNetworkConfigurationService implementation hands a prebuilt request message
 * straight to Channel. A public overload takes plain arguments, packs them into that request type
 * and calls back through the interface. The request-based synchronous overloads either return one
 * *Result property of the response or drop the response, while their async forms return the whole
 * response task. RemoveBranch and RemoveAcsAccessPoint skip the message wrappers and pass the id
 * to Channel directly.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace CalraTec
{
  public partial class LNetworkConfigurationServiceClient : ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService
  {
    /// <summary>
    /// An explicit implementation like this one is reachable only through an
    /// ILNetworkConfigurationService reference. The Advanced setting only hides it from
    /// IntelliSense when the editor filters advanced members; it changes nothing about compilation
    /// or calls.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<RemoveSwitchedOffLogDriversFromWorkplaceResponse> ILNetworkConfigurationService.RemoveSwitchedOffLogDriversFromWorkplaceAsync(
      RemoveSwitchedOffLogDriversFromWorkplaceRequest request)
    {
      // No await or handler wraps this call, so any fault or communication error from the channel
      // reaches the caller unchanged, whether it is thrown here or surfaces through the task.
      return this.Channel.RemoveSwitchedOffLogDriversFromWorkplaceAsync(request);
    }

    /// <summary>
    /// Returns the whole response task rather than an unwrapped value, so callers who need anything
    /// from the reply read it themselves after awaiting.
    /// </summary>
    public Task<RemoveSwitchedOffLogDriversFromWorkplaceResponse> RemoveSwitchedOffLogDriversFromWorkplaceAsync(
      string workplaceId,
      string[] driverIds)
    {
      // The cast to the interface is what routes this call to the explicit implementation above.
      // Without it, the name on this class resolves only to the public two-argument overload, and
      // a single request argument would not compile.
      return ((ILNetworkConfigurationService) this).RemoveSwitchedOffLogDriversFromWorkplaceAsync(new RemoveSwitchedOffLogDriversFromWorkplaceRequest()
      {
        workplaceId = workplaceId,
        driverIds = driverIds
      });
    }

    /// <summary>
    /// Synchronous twin of the async explicit implementation below. Both send the same
    /// SaveReactionEventsFromDevicesRequest shape, so a change to that message type affects both
    /// paths.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    SaveReactionEventsFromDevicesResponse ILNetworkConfigurationService.SaveReactionEventsFromDevices(
      SaveReactionEventsFromDevicesRequest request)
    {
      // As a synchronous WCF operation, this call holds the calling thread until the channel
      // yields a response or throws.
      return this.Channel.SaveReactionEventsFromDevices(request);
    }

    /// <summary>
    /// The response from the explicit implementation is dropped, so the caller gets no value back.
    /// A normal return means only that no exception came from the channel.
    /// </summary>
    public void SaveReactionEventsFromDevices(string id, ReactionEventsFromDevicesSaveData data)
    {
      ((ILNetworkConfigurationService) this).SaveReactionEventsFromDevices(new SaveReactionEventsFromDevicesRequest()
      {
        id = id,
        data = data
      });
    }

    /// <summary>
    /// Same message as the synchronous SaveReactionEventsFromDevices, sent through the channel's
    /// task-returning operation instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SaveReactionEventsFromDevicesResponse> ILNetworkConfigurationService.SaveReactionEventsFromDevicesAsync(
      SaveReactionEventsFromDevicesRequest request)
    {
      return this.Channel.SaveReactionEventsFromDevicesAsync(request);
    }

    /// <summary>
    /// Copies id and data in the same order as the synchronous overload. Callers read any reply
    /// data from the awaited SaveReactionEventsFromDevicesResponse.
    /// </summary>
    public Task<SaveReactionEventsFromDevicesResponse> SaveReactionEventsFromDevicesAsync(
      string id,
      ReactionEventsFromDevicesSaveData data)
    {
      return ((ILNetworkConfigurationService) this).SaveReactionEventsFromDevicesAsync(new SaveReactionEventsFromDevicesRequest()
      {
        id = id,
        data = data
      });
    }

    /// <summary>
    /// The request carries only a group string, and the response wraps a PlanModel array in
    /// GetViolationPlanResult.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    GetViolationPlanResponse ILNetworkConfigurationService.GetViolationPlan(
      GetViolationPlanRequest request)
    {
      return this.Channel.GetViolationPlan(request);
    }

    /// <summary>
    /// For example, GetViolationPlan("A") builds a GetViolationPlanRequest with group = "A", sends
    /// it synchronously and returns only GetViolationPlanResult, dropping the rest of the response
    /// object.
    /// </summary>
    public PlanModel[] GetViolationPlan(string group)
    {
      return ((ILNetworkConfigurationService) this).GetViolationPlan(new GetViolationPlanRequest()
      {
        group = group
      }).GetViolationPlanResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<GetViolationPlanResponse> ILNetworkConfigurationService.GetViolationPlanAsync(
      GetViolationPlanRequest request)
    {
      return this.Channel.GetViolationPlanAsync(request);
    }

    /// <summary>
    /// Returns the response task, not the PlanModel array. After awaiting, the caller reads
    /// GetViolationPlanResult to get what the synchronous overload returns directly.
    /// </summary>
    public Task<GetViolationPlanResponse> GetViolationPlanAsync(string group)
    {
      return ((ILNetworkConfigurationService) this).GetViolationPlanAsync(new GetViolationPlanRequest()
      {
        group = group
      });
    }

    /// <summary>
    /// Takes the same group string and the same PlanModel array type that GetViolationPlan returns,
    /// so a plan that is read, edited and written back keeps its shape.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    SetViolationPlanResponse ILNetworkConfigurationService.SetViolationPlan(
      SetViolationPlanRequest request)
    {
      return this.Channel.SetViolationPlan(request);
    }

    /// <summary>
    /// The bool comes straight from SetViolationPlanResult. This method adds no check of its own,
    /// so a false from the service reaches the caller as a value, not as an exception.
    /// </summary>
    public bool SetViolationPlan(string group, PlanModel[] plan)
    {
      return ((ILNetworkConfigurationService) this).SetViolationPlan(new SetViolationPlanRequest()
      {
        group = group,
        plan = plan
      }).SetViolationPlanResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SetViolationPlanResponse> ILNetworkConfigurationService.SetViolationPlanAsync(
      SetViolationPlanRequest request)
    {
      return this.Channel.SetViolationPlanAsync(request);
    }

    /// <summary>
    /// The async form gives back the SetViolationPlanResponse task; the bool has to be read from
    /// SetViolationPlanResult after awaiting.
    /// </summary>
    public Task<SetViolationPlanResponse> SetViolationPlanAsync(string group, PlanModel[] plan)
    {
      return ((ILNetworkConfigurationService) this).SetViolationPlanAsync(new SetViolationPlanRequest()
      {
        group = group,
        plan = plan
      });
    }

    /// <summary>
    /// The message holds a name and a description but no id, unlike SaveBranchRequest, which also
    /// carries the id of an existing branch.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddBranchResponse ILNetworkConfigurationService.AddBranch(AddBranchRequest request)
    {
      return this.Channel.AddBranch(request);
    }

    /// <summary>
    /// For example, AddBranch("North", "d") sends name = "North" and description = "d" and returns
    /// the BranchInfo found in AddBranchResult.
    /// </summary>
    public BranchInfo AddBranch(string name, string description)
    {
      return ((ILNetworkConfigurationService) this).AddBranch(new AddBranchRequest()
      {
        name = name,
        description = description
      }).AddBranchResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddBranchResponse> ILNetworkConfigurationService.AddBranchAsync(AddBranchRequest request)
    {
      return this.Channel.AddBranchAsync(request);
    }

    /// <summary>
    /// Returns the AddBranchResponse task; the new BranchInfo sits in AddBranchResult once the task
    /// completes.
    /// </summary>
    public Task<AddBranchResponse> AddBranchAsync(string name, string description)
    {
      return ((ILNetworkConfigurationService) this).AddBranchAsync(new AddBranchRequest()
      {
        name = name,
        description = description
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    SaveBranchResponse ILNetworkConfigurationService.SaveBranch(SaveBranchRequest request)
    {
      return this.Channel.SaveBranch(request);
    }

    /// <summary>
    /// All three parameters are strings, so a call that swaps id, name or description still
    /// compiles. The order here is the order copied into SaveBranchRequest, and the response is
    /// discarded.
    /// </summary>
    public void SaveBranch(string id, string name, string description)
    {
      ((ILNetworkConfigurationService) this).SaveBranch(new SaveBranchRequest()
      {
        id = id,
        name = name,
        description = description
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SaveBranchResponse> ILNetworkConfigurationService.SaveBranchAsync(SaveBranchRequest request)
    {
      return this.Channel.SaveBranchAsync(request);
    }

    /// <summary>
    /// Same field mapping as the synchronous SaveBranch; the caller gets the whole
    /// SaveBranchResponse task.
    /// </summary>
    public Task<SaveBranchResponse> SaveBranchAsync(string id, string name, string description)
    {
      return ((ILNetworkConfigurationService) this).SaveBranchAsync(new SaveBranchRequest()
      {
        id = id,
        name = name,
        description = description
      });
    }

    /// <summary>
    /// Unlike its neighbours, this call passes the bare id straight to the channel with no request
    /// message and hands nothing back to the caller.
    /// </summary>
    public void RemoveBranch(string id)
    {
      this.Channel.RemoveBranch(id);
    }

    /// <summary>
    /// Returns a plain Task with no response object, so awaiting it yields only completion or an
    /// exception.
    /// </summary>
    public Task RemoveBranchAsync(string id)
    {
      return this.Channel.RemoveBranchAsync(id);
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    SaveAcsAccessLevelResponse ILNetworkConfigurationService.SaveAcsAccessLevel(
      SaveAcsAccessLevelRequest request)
    {
      return this.Channel.SaveAcsAccessLevel(request);
    }

    /// <summary>
    /// The tagIDs array is sent beside data in the same request. The response is dropped, so
    /// success shows only as the absence of an exception.
    /// </summary>
    public void SaveAcsAccessLevel(string id, AcsAccessLevelSaveData data, string[] tagIDs)
    {
      ((ILNetworkConfigurationService) this).SaveAcsAccessLevel(new SaveAcsAccessLevelRequest()
      {
        id = id,
        data = data,
        tagIDs = tagIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SaveAcsAccessLevelResponse> ILNetworkConfigurationService.SaveAcsAccessLevelAsync(
      SaveAcsAccessLevelRequest request)
    {
      return this.Channel.SaveAcsAccessLevelAsync(request);
    }

    /// <summary>
    /// Maps id, data and tagIDs into SaveAcsAccessLevelRequest exactly as the synchronous overload
    /// does.
    /// </summary>
    public Task<SaveAcsAccessLevelResponse> SaveAcsAccessLevelAsync(
      string id,
      AcsAccessLevelSaveData data,
      string[] tagIDs)
    {
      return ((ILNetworkConfigurationService) this).SaveAcsAccessLevelAsync(new SaveAcsAccessLevelRequest()
      {
        id = id,
        data = data,
        tagIDs = tagIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    RemoveAcsAccessLevelResponse ILNetworkConfigurationService.RemoveAcsAccessLevel(
      RemoveAcsAccessLevelRequest request)
    {
      return this.Channel.RemoveAcsAccessLevel(request);
    }

    /// <summary>
    /// Sends the level id together with an array of access point ids in one request; nothing from
    /// the response is passed back.
    /// </summary>
    public void RemoveAcsAccessLevel(string id, string[] accessPointIds)
    {
      ((ILNetworkConfigurationService) this).RemoveAcsAccessLevel(new RemoveAcsAccessLevelRequest()
      {
        id = id,
        accessPointIds = accessPointIds
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<RemoveAcsAccessLevelResponse> ILNetworkConfigurationService.RemoveAcsAccessLevelAsync(
      RemoveAcsAccessLevelRequest request)
    {
      return this.Channel.RemoveAcsAccessLevelAsync(request);
    }

    /// <summary>
    /// Async form of RemoveAcsAccessLevel with the same two fields, returning the whole response
    /// task.
    /// </summary>
    public Task<RemoveAcsAccessLevelResponse> RemoveAcsAccessLevelAsync(
      string id,
      string[] accessPointIds)
    {
      return ((ILNetworkConfigurationService) this).RemoveAcsAccessLevelAsync(new RemoveAcsAccessLevelRequest()
      {
        id = id,
        accessPointIds = accessPointIds
      });
    }

    /// <summary>
    /// The response exposes the created point as an AcsAccessPointSlimInfo in
    /// AddAcsAccessPointResult.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAcsAccessPointResponse ILNetworkConfigurationService.AddAcsAccessPoint(
      AddAcsAccessPointRequest request)
    {
      return this.Channel.AddAcsAccessPoint(request);
    }

    /// <summary>
    /// acsAccessLevelId and acsAccessPointDriverId are both strings, so swapping them still
    /// compiles; each is copied into the request field of the same name.
    /// </summary>
    public AcsAccessPointSlimInfo AddAcsAccessPoint(
      string acsAccessLevelId,
      string acsAccessPointDriverId,
      AcsAccessPointSaveData data)
    {
      return ((ILNetworkConfigurationService) this).AddAcsAccessPoint(new AddAcsAccessPointRequest()
      {
        acsAccessLevelId = acsAccessLevelId,
        acsAccessPointDriverId = acsAccessPointDriverId,
        data = data
      }).AddAcsAccessPointResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAcsAccessPointResponse> ILNetworkConfigurationService.AddAcsAccessPointAsync(
      AddAcsAccessPointRequest request)
    {
      return this.Channel.AddAcsAccessPointAsync(request);
    }

    /// <summary>
    /// Same three fields as the synchronous AddAcsAccessPoint; the AcsAccessPointSlimInfo must be
    /// read from AddAcsAccessPointResult after awaiting.
    /// </summary>
    public Task<AddAcsAccessPointResponse> AddAcsAccessPointAsync(
      string acsAccessLevelId,
      string acsAccessPointDriverId,
      AcsAccessPointSaveData data)
    {
      return ((ILNetworkConfigurationService) this).AddAcsAccessPointAsync(new AddAcsAccessPointRequest()
      {
        acsAccessLevelId = acsAccessLevelId,
        acsAccessPointDriverId = acsAccessPointDriverId,
        data = data
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    SaveAcsAccessPointResponse ILNetworkConfigurationService.SaveAcsAccessPoint(
      SaveAcsAccessPointRequest request)
    {
      return this.Channel.SaveAcsAccessPoint(request);
    }

    /// <summary>
    /// Keyed by accessPointId rather than by an access level or driver id. The response is
    /// discarded after the call returns.
    /// </summary>
    public void SaveAcsAccessPoint(string accessPointId, AcsAccessPointSaveData data)
    {
      ((ILNetworkConfigurationService) this).SaveAcsAccessPoint(new SaveAcsAccessPointRequest()
      {
        accessPointId = accessPointId,
        data = data
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<SaveAcsAccessPointResponse> ILNetworkConfigurationService.SaveAcsAccessPointAsync(
      SaveAcsAccessPointRequest request)
    {
      return this.Channel.SaveAcsAccessPointAsync(request);
    }

    /// <summary>
    /// Async form of SaveAcsAccessPoint with the same accessPointId and data mapping.
    /// </summary>
    public Task<SaveAcsAccessPointResponse> SaveAcsAccessPointAsync(
      string accessPointId,
      AcsAccessPointSaveData data)
    {
      return ((ILNetworkConfigurationService) this).SaveAcsAccessPointAsync(new SaveAcsAccessPointRequest()
      {
        accessPointId = accessPointId,
        data = data
      });
    }

    /// <summary>
    /// Like RemoveBranch, this passes the bare id to the channel without a request wrapper.
    /// </summary>
    public void RemoveAcsAccessPoint(string id)
    {
      this.Channel.RemoveAcsAccessPoint(id);
    }

    /// <summary>
    /// Awaiting this plain Task gives completion or an exception, with no response data.
    /// </summary>
    public Task RemoveAcsAccessPointAsync(string id)
    {
      return this.Channel.RemoveAcsAccessPointAsync(id);
    }

    /// <summary>
    /// The request carries five values: the point, its level, the old driver, the new driver and
    /// the save data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    ReplaceAccessPointDriverResponse ILNetworkConfigurationService.ReplaceAccessPointDriver(
      ReplaceAccessPointDriverRequest request)
    {
      return this.Channel.ReplaceAccessPointDriver(request);
    }

    /// <summary>
    /// Four of the parameters are strings, and oldAcsAccessPointDriverId comes before
    /// acsAccessPointDriverId, so swapping the old and new driver ids compiles without warning. The
    /// result has the same AcsAccessPointSlimInfo type that AddAcsAccessPoint returns.
    /// </summary>
    public AcsAccessPointSlimInfo ReplaceAccessPointDriver(
      string accessPointId,
      string acsAccessLevelId,
      string oldAcsAccessPointDriverId,
      string acsAccessPointDriverId,
      AcsAccessPointSaveData data)
    {
      return ((ILNetworkConfigurationService) this).ReplaceAccessPointDriver(new ReplaceAccessPointDriverRequest()
      {
        accessPointId = accessPointId,
        acsAccessLevelId = acsAccessLevelId,
        oldAcsAccessPointDriverId = oldAcsAccessPointDriverId,
        acsAccessPointDriverId = acsAccessPointDriverId,
        data = data
      }).ReplaceAccessPointDriverResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<ReplaceAccessPointDriverResponse> ILNetworkConfigurationService.ReplaceAccessPointDriverAsync(
      ReplaceAccessPointDriverRequest request)
    {
      return this.Channel.ReplaceAccessPointDriverAsync(request);
    }

    /// <summary>
    /// Keeps the same parameter order as the synchronous overload; the AcsAccessPointSlimInfo is in
    /// ReplaceAccessPointDriverResult of the awaited response.
    /// </summary>
    public Task<ReplaceAccessPointDriverResponse> ReplaceAccessPointDriverAsync(
      string accessPointId,
      string acsAccessLevelId,
      string oldAcsAccessPointDriverId,
      string acsAccessPointDriverId,
      AcsAccessPointSaveData data)
    {
      return ((ILNetworkConfigurationService) this).ReplaceAccessPointDriverAsync(new ReplaceAccessPointDriverRequest()
      {
        accessPointId = accessPointId,
        acsAccessLevelId = acsAccessLevelId,
        oldAcsAccessPointDriverId = oldAcsAccessPointDriverId,
        acsAccessPointDriverId = acsAccessPointDriverId,
        data = data
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddEmployeesToSecurityGroupResponse ILNetworkConfigurationService.AddEmployeesToSecurityGroup(
      AddEmployeesToSecurityGroupRequest request)
    {
      return this.Channel.AddEmployeesToSecurityGroup(request);
    }

    /// <summary>
    /// Returns the string array from AddEmployeesToSecurityGroupResult, whereas the remove
    /// counterpart below returns nothing to its caller.
    /// </summary>
    public string[] AddEmployeesToSecurityGroup(string securityGroup, string[] employeeIds)
    {
      return ((ILNetworkConfigurationService) this).AddEmployeesToSecurityGroup(new AddEmployeesToSecurityGroupRequest()
      {
        securityGroup = securityGroup,
        employeeIds = employeeIds
      }).AddEmployeesToSecurityGroupResult;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddEmployeesToSecurityGroupResponse> ILNetworkConfigurationService.AddEmployeesToSecurityGroupAsync(
      AddEmployeesToSecurityGroupRequest request)
    {
      return this.Channel.AddEmployeesToSecurityGroupAsync(request);
    }

    /// <summary>
    /// Returns the whole response task; the string array has to be read from
    /// AddEmployeesToSecurityGroupResult after awaiting.
    /// </summary>
    public Task<AddEmployeesToSecurityGroupResponse> AddEmployeesToSecurityGroupAsync(
      string securityGroup,
      string[] employeeIds)
    {
      return ((ILNetworkConfigurationService) this).AddEmployeesToSecurityGroupAsync(new AddEmployeesToSecurityGroupRequest()
      {
        securityGroup = securityGroup,
        employeeIds = employeeIds
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    RemoveEmployeesToSecurityGroupResponse ILNetworkConfigurationService.RemoveEmployeesToSecurityGroup(
      RemoveEmployeesToSecurityGroupRequest request)
    {
      return this.Channel.RemoveEmployeesToSecurityGroup(request);
    }

    /// <summary>
    /// Same securityGroup and employeeIds pair as the add operation, but the response is discarded.
    /// </summary>
    public void RemoveEmployeesToSecurityGroup(string securityGroup, string[] employeeIds)
    {
      ((ILNetworkConfigurationService) this).RemoveEmployeesToSecurityGroup(new RemoveEmployeesToSecurityGroupRequest()
      {
        securityGroup = securityGroup,
        employeeIds = employeeIds
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<RemoveEmployeesToSecurityGroupResponse> ILNetworkConfigurationService.RemoveEmployeesToSecurityGroupAsync(
      RemoveEmployeesToSecurityGroupRequest request)
    {
      return this.Channel.RemoveEmployeesToSecurityGroupAsync(request);
    }

    /// <summary>
    /// Async remove form; it maps the same two fields and returns the
    /// RemoveEmployeesToSecurityGroupResponse task.
    /// </summary>
    public Task<RemoveEmployeesToSecurityGroupResponse> RemoveEmployeesToSecurityGroupAsync(
      string securityGroup,
      string[] employeeIds)
    {
      return ((ILNetworkConfigurationService) this).RemoveEmployeesToSecurityGroupAsync(new RemoveEmployeesToSecurityGroupRequest()
      {
        securityGroup = securityGroup,
        employeeIds = employeeIds
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAccessLevelsToEmployeeWithPeriodResponse ILNetworkConfigurationService.AddAccessLevelsToEmployeeWithPeriod(
      AddAccessLevelsToEmployeeWithPeriodRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeWithPeriod(request);
    }

    /// <summary>
    /// The partOfCreateOperation flag is copied into the request unchanged. The group variant below
    /// takes no such flag, only the id and the TupleOfguidNullableOfdateTimeGOBf0pnW array.
    /// </summary>
    public void AddAccessLevelsToEmployeeWithPeriod(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo,
      bool partOfCreateOperation)
    {
      ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeWithPeriod(new AddAccessLevelsToEmployeeWithPeriodRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo,
        partOfCreateOperation = partOfCreateOperation
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelsToEmployeeWithPeriodResponse> ILNetworkConfigurationService.AddAccessLevelsToEmployeeWithPeriodAsync(
      AddAccessLevelsToEmployeeWithPeriodRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeWithPeriodAsync(request);
    }

    /// <summary>
    /// The parameter list is laid out differently from the synchronous overload, but the order is
    /// the same: employeeID, accessLevelInfo, partOfCreateOperation.
    /// </summary>
    public Task<AddAccessLevelsToEmployeeWithPeriodResponse> AddAccessLevelsToEmployeeWithPeriodAsync(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo, bool partOfCreateOperation)
    {
      return ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeWithPeriodAsync(new AddAccessLevelsToEmployeeWithPeriodRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo,
        partOfCreateOperation = partOfCreateOperation
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAccessLevelsToEmployeeGroupWithPeriodResponse ILNetworkConfigurationService.AddAccessLevelsToEmployeeGroupWithPeriod(
      AddAccessLevelsToEmployeeGroupWithPeriodRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeGroupWithPeriod(request);
    }

    /// <summary>
    /// Keyed by employeeGroupID instead of an employee id, with the same
    /// TupleOfguidNullableOfdateTimeGOBf0pnW array type as the per-employee form; the response is
    /// dropped.
    /// </summary>
    public void AddAccessLevelsToEmployeeGroupWithPeriod(
      string employeeGroupID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeGroupWithPeriod(new AddAccessLevelsToEmployeeGroupWithPeriodRequest()
      {
        employeeGroupID = employeeGroupID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelsToEmployeeGroupWithPeriodResponse> ILNetworkConfigurationService.AddAccessLevelsToEmployeeGroupWithPeriodAsync(
      AddAccessLevelsToEmployeeGroupWithPeriodRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeGroupWithPeriodAsync(request);
    }

    /// <summary>
    /// Async group form; it maps employeeGroupID and accessLevelInfo into the request and returns
    /// the response task.
    /// </summary>
    public Task<AddAccessLevelsToEmployeeGroupWithPeriodResponse>
      AddAccessLevelsToEmployeeGroupWithPeriodAsync(
        string employeeGroupID,
        TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      return ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeGroupWithPeriodAsync(new AddAccessLevelsToEmployeeGroupWithPeriodRequest()
      {
        employeeGroupID = employeeGroupID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAccessLevelsToEmployeeResponse ILNetworkConfigurationService.AddAccessLevelsToEmployee(
      AddAccessLevelsToEmployeeRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployee(request);
    }

    /// <summary>
    /// This variant takes a plain string array of access level ids rather than
    /// TupleOfguidNullableOfdateTimeGOBf0pnW entries, so it carries nothing beyond the ids.
    /// </summary>
    public void AddAccessLevelsToEmployee(string employeeID, string[] accessLevelIDs)
    {
      ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployee(new AddAccessLevelsToEmployeeRequest()
      {
        employeeID = employeeID,
        accessLevelIDs = accessLevelIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelsToEmployeeResponse> ILNetworkConfigurationService.AddAccessLevelsToEmployeeAsync(
      AddAccessLevelsToEmployeeRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeAsync(request);
    }

    /// <summary>
    /// Async form of AddAccessLevelsToEmployee, with the same employeeID and accessLevelIDs
    /// mapping.
    /// </summary>
    public Task<AddAccessLevelsToEmployeeResponse> AddAccessLevelsToEmployeeAsync(
      string employeeID,
      string[] accessLevelIDs)
    {
      return ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeAsync(new AddAccessLevelsToEmployeeRequest()
      {
        employeeID = employeeID,
        accessLevelIDs = accessLevelIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAccessLevelsToEmployeeGroupResponse ILNetworkConfigurationService.AddAccessLevelsToEmployeeGroup(
      AddAccessLevelsToEmployeeGroupRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeGroup(request);
    }

    /// <summary>
    /// Group counterpart of AddAccessLevelsToEmployee, with the same plain id array and a discarded
    /// response.
    /// </summary>
    public void AddAccessLevelsToEmployeeGroup(string employeeGroupID, string[] accessLevelIDs)
    {
      ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeGroup(new AddAccessLevelsToEmployeeGroupRequest()
      {
        employeeGroupID = employeeGroupID,
        accessLevelIDs = accessLevelIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelsToEmployeeGroupResponse> ILNetworkConfigurationService.AddAccessLevelsToEmployeeGroupAsync(
      AddAccessLevelsToEmployeeGroupRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeGroupAsync(request);
    }

    /// <summary>
    /// Async group form with plain ids; it returns the AddAccessLevelsToEmployeeGroupResponse task.
    /// </summary>
    public Task<AddAccessLevelsToEmployeeGroupResponse> AddAccessLevelsToEmployeeGroupAsync(
      string employeeGroupID,
      string[] accessLevelIDs)
    {
      return ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeGroupAsync(new AddAccessLevelsToEmployeeGroupRequest()
      {
        employeeGroupID = employeeGroupID,
        accessLevelIDs = accessLevelIDs
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    RemoveAccessLevelsFromEmployeeForceResponse ILNetworkConfigurationService.RemoveAccessLevelsFromEmployeeForce(
      RemoveAccessLevelsFromEmployeeForceRequest request)
    {
      return this.Channel.RemoveAccessLevelsFromEmployeeForce(request);
    }

    /// <summary>
    /// The Force operations take TupleOfguidNullableOfdateTimeGOBf0pnW entries like the WithPeriod
    /// adds, not the plain id arrays used by AddAccessLevelsToEmployee.
    /// </summary>
    public void RemoveAccessLevelsFromEmployeeForce(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      ((ILNetworkConfigurationService) this).RemoveAccessLevelsFromEmployeeForce(new RemoveAccessLevelsFromEmployeeForceRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<RemoveAccessLevelsFromEmployeeForceResponse> ILNetworkConfigurationService.RemoveAccessLevelsFromEmployeeForceAsync(
      RemoveAccessLevelsFromEmployeeForceRequest request)
    {
      return this.Channel.RemoveAccessLevelsFromEmployeeForceAsync(request);
    }

    /// <summary>
    /// Async form of the forced remove; it copies the same two fields and returns the response
    /// task.
    /// </summary>
    public Task<RemoveAccessLevelsFromEmployeeForceResponse> RemoveAccessLevelsFromEmployeeForceAsync(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      return ((ILNetworkConfigurationService) this).RemoveAccessLevelsFromEmployeeForceAsync(new RemoveAccessLevelsFromEmployeeForceRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    AddAccessLevelsToEmployeeForceResponse ILNetworkConfigurationService.AddAccessLevelsToEmployeeForce(
      AddAccessLevelsToEmployeeForceRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeForce(request);
    }

    /// <summary>
    /// Mirrors RemoveAccessLevelsFromEmployeeForce field for field; only the request type, and so
    /// the service operation, differs.
    /// </summary>
    public void AddAccessLevelsToEmployeeForce(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeForce(new AddAccessLevelsToEmployeeForceRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<AddAccessLevelsToEmployeeForceResponse> ILNetworkConfigurationService.AddAccessLevelsToEmployeeForceAsync(
      AddAccessLevelsToEmployeeForceRequest request)
    {
      return this.Channel.AddAccessLevelsToEmployeeForceAsync(request);
    }

    /// <summary>
    /// Async forced add, with the same employeeID and accessLevelInfo mapping as the synchronous
    /// overload.
    /// </summary>
    public Task<AddAccessLevelsToEmployeeForceResponse> AddAccessLevelsToEmployeeForceAsync(
      string employeeID,
      TupleOfguidNullableOfdateTimeGOBf0pnW[] accessLevelInfo)
    {
      return ((ILNetworkConfigurationService) this).AddAccessLevelsToEmployeeForceAsync(new AddAccessLevelsToEmployeeForceRequest()
      {
        employeeID = employeeID,
        accessLevelInfo = accessLevelInfo
      });
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    RemoveAccessLevelFromEmployeeResponse ILNetworkConfigurationService.RemoveAccessLevelFromEmployee(
      RemoveAccessLevelFromEmployeeRequest request)
    {
      return this.Channel.RemoveAccessLevelFromEmployee(request);
    }

    /// <summary>
    /// Despite the singular name, this takes an array of access level ids, so several can go in one
    /// request. The response is dropped.
    /// </summary>
    public void RemoveAccessLevelFromEmployee(string employeeID, string[] accessLevelIDs)
    {
      ((ILNetworkConfigurationService) this).RemoveAccessLevelFromEmployee(new RemoveAccessLevelFromEmployeeRequest()
      {
        employeeID = employeeID,
        accessLevelIDs = accessLevelIDs
      });
    }

    /// <summary>
    /// Explicit async implementation for the id-array remove; like the others, it hands the request
    /// to Channel unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    Task<RemoveAccessLevelFromEmployeeResponse> ILNetworkConfigurationService.RemoveAccessLevelFromEmployeeAsync(
      RemoveAccessLevelFromEmployeeRequest request)
    {
      return this.Channel.RemoveAccessLevelFromEmployeeAsync(request);
    }
  }
}
