/*
 * Wraps the remote ILNetworkConfigurationService operations for employee schedules, employee
 * photos, access keys, access-point-to-camera links, vehicles, employee-to-vehicle links,
 * access-point log messages and additional date-time values. Most operations come as a pair of
 * members. A hidden explicit interface member hands a request message to the channel held by
 * ClientBase. A public overload builds that request from plain arguments and calls the hidden
 * member by casting this to the interface. Synchronous overloads return the value unwrapped from
 * the response, or nothing. Asynchronous overloads return the channel's task carrying the whole
 * response message. Every call goes through the one channel that the base class holds.
 */
namespace CalraTec {
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<ILNetworkConfigurationService>, ILNetworkConfigurationService {
        
        /// <summary>
        /// This explicit interface member is the only place where a RemoveEmployeeSchedule request
        /// reaches the channel. The Advanced browsable state hides it from code completion, so
        /// callers normally use the overload below, which routes through it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveEmployeeScheduleResponse ILNetworkConfigurationService.RemoveEmployeeSchedule(RemoveEmployeeScheduleRequest request) {
            // The channel serializes the request, sends it and waits for the reply. Nothing here
            // catches exceptions, so any communication error or service fault reaches the caller
            // as is.
            return base.Channel.RemoveEmployeeSchedule(request);
        }
        
        /// <summary>
        /// Packs the id array and the create-operation flag into one request. The array reference
        /// is placed in the request as given; this method makes no copy of it and does not check it
        /// for null or emptiness.
        /// </summary>
        public void RemoveEmployeeSchedule(string[] ids, bool partOfCreateOperation) {
            // Field names on the request match the contract's message members. Every field is set
            // before the single call, so the order of these assignments does not matter.
            RemoveEmployeeScheduleRequest inValue = new RemoveEmployeeScheduleRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            // The cast is needed because the request-taking member is an explicit interface
            // implementation and cannot be called on the class type. The response is fetched only
            // so the call completes; the method returns nothing, but a fault from the service
            // still throws here.
            RemoveEmployeeScheduleResponse retVal = ((ILNetworkConfigurationService)(this)).RemoveEmployeeSchedule(inValue);
        }
        
        /// <summary>
        /// Async form of the hidden member. It hands back the channel's task without awaiting it,
        /// so completion and any failure are observed by whoever awaits the task.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveEmployeeScheduleResponse> ILNetworkConfigurationService.RemoveEmployeeScheduleAsync(RemoveEmployeeScheduleRequest request) {
            return base.Channel.RemoveEmployeeScheduleAsync(request);
        }
        
        /// <summary>
        /// Unlike the void synchronous overload, this returns a task of the full
        /// RemoveEmployeeScheduleResponse message, so a caller that awaits it gets the response
        /// object rather than nothing.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveEmployeeScheduleResponse> RemoveEmployeeScheduleAsync(string[] ids, bool partOfCreateOperation) {
            RemoveEmployeeScheduleRequest inValue = new RemoveEmployeeScheduleRequest();
            inValue.ids = ids;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).RemoveEmployeeScheduleAsync(inValue);
        }
        
        /// <summary>
        /// Hidden message-based entry point for the photo upload. It is reached from both the
        /// synchronous and the asynchronous public overloads.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAcsEmployeePhotoResponse ILNetworkConfigurationService.SetAcsEmployeePhoto(SetAcsEmployeePhotoRequest request) {
            return base.Channel.SetAcsEmployeePhoto(request);
        }
        
        /// <summary>
        /// The caller's byte array goes into the request by reference, and photoNumber is sent
        /// unchecked, so any int, including a negative one, reaches the service unchanged.
        /// </summary>
        public void SetAcsEmployeePhoto(string employeeId, int photoNumber, byte[] data, bool partOfCreateOperation) {
            SetAcsEmployeePhotoRequest inValue = new SetAcsEmployeePhotoRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            // Trace: SetAcsEmployeePhoto("E1", 2, bytes, false) builds a request with employeeId
            // "E1", photoNumber 2, data bytes and partOfCreateOperation false, then sends it
            // through the hidden member. The reply is not used further.
            SetAcsEmployeePhotoResponse retVal = ((ILNetworkConfigurationService)(this)).SetAcsEmployeePhoto(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetAcsEmployeePhotoResponse> ILNetworkConfigurationService.SetAcsEmployeePhotoAsync(SetAcsEmployeePhotoRequest request) {
            return base.Channel.SetAcsEmployeePhotoAsync(request);
        }
        
        /// <summary>
        /// Returns the channel's task of the whole SetAcsEmployeePhotoResponse, so awaiting callers
        /// see the response message, not void.
        /// </summary>
        public System.Threading.Tasks.Task<SetAcsEmployeePhotoResponse> SetAcsEmployeePhotoAsync(string employeeId, int photoNumber, byte[] data, bool partOfCreateOperation) {
            SetAcsEmployeePhotoRequest inValue = new SetAcsEmployeePhotoRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.data = data;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).SetAcsEmployeePhotoAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for the typed photo operation. This is a separate contract operation
        /// from SetAcsEmployeePhoto, not an overload that the service resolves by arguments.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAcsEmployeePhotoByTypeResponse ILNetworkConfigurationService.SetAcsEmployeePhotoByType(SetAcsEmployeePhotoByTypeRequest request) {
            return base.Channel.SetAcsEmployeePhotoByType(request);
        }
        
        /// <summary>
        /// Same four values as SetAcsEmployeePhoto plus an EmployeeImageType. Changing a request
        /// field name here breaks the match with the contract's message member of the same name.
        /// </summary>
        public void SetAcsEmployeePhotoByType(string employeeId, int photoNumber, byte[] data, EmployeeImageType imageType, bool partOfCreateOperation) {
            SetAcsEmployeePhotoByTypeRequest inValue = new SetAcsEmployeePhotoByTypeRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.data = data;
            inValue.imageType = imageType;
            inValue.partOfCreateOperation = partOfCreateOperation;
            // Dispatched through the interface cast like the other wrappers. Only an exception can
            // tell the caller that the upload did not succeed, since the method returns nothing.
            SetAcsEmployeePhotoByTypeResponse retVal = ((ILNetworkConfigurationService)(this)).SetAcsEmployeePhotoByType(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetAcsEmployeePhotoByTypeResponse> ILNetworkConfigurationService.SetAcsEmployeePhotoByTypeAsync(SetAcsEmployeePhotoByTypeRequest request) {
            return base.Channel.SetAcsEmployeePhotoByTypeAsync(request);
        }
        
        /// <summary>
        /// Builds the same request as the synchronous overload and returns the task from the hidden
        /// async member, which is not awaited here.
        /// </summary>
        public System.Threading.Tasks.Task<SetAcsEmployeePhotoByTypeResponse> SetAcsEmployeePhotoByTypeAsync(string employeeId, int photoNumber, byte[] data, EmployeeImageType imageType, bool partOfCreateOperation) {
            SetAcsEmployeePhotoByTypeRequest inValue = new SetAcsEmployeePhotoByTypeRequest();
            inValue.employeeId = employeeId;
            inValue.photoNumber = photoNumber;
            inValue.data = data;
            inValue.imageType = imageType;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).SetAcsEmployeePhotoByTypeAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for assigning a key to an employee. Its response carries an
        /// AcsKeyInfo in AssignAcsKeyForEmployeeResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AssignAcsKeyForEmployeeResponse ILNetworkConfigurationService.AssignAcsKeyForEmployee(AssignAcsKeyForEmployeeRequest request) {
            return base.Channel.AssignAcsKeyForEmployee(request);
        }
        
        /// <summary>
        /// Gets its result by sending the request and reading AssignAcsKeyForEmployeeResult from
        /// the response. Whatever the service put there, including null, is returned unchanged.
        /// </summary>
        public AcsKeyInfo AssignAcsKeyForEmployee(string employeeId, int indexNumber, AcsKeySaveData keyData, bool partOfCreateOperation) {
            AssignAcsKeyForEmployeeRequest inValue = new AssignAcsKeyForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.indexNumber = indexNumber;
            inValue.keyData = keyData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            // Trace: AssignAcsKeyForEmployee("E1", 3, keyData, true) sends employeeId "E1",
            // indexNumber 3, the keyData object and the flag true. It then returns
            // retVal.AssignAcsKeyForEmployeeResult to the caller.
            AssignAcsKeyForEmployeeResponse retVal = ((ILNetworkConfigurationService)(this)).AssignAcsKeyForEmployee(inValue);
            return retVal.AssignAcsKeyForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AssignAcsKeyForEmployeeResponse> ILNetworkConfigurationService.AssignAcsKeyForEmployeeAsync(AssignAcsKeyForEmployeeRequest request) {
            return base.Channel.AssignAcsKeyForEmployeeAsync(request);
        }
        
        /// <summary>
        /// Callers of this async overload must read AssignAcsKeyForEmployeeResult from the awaited
        /// response themselves, because the task carries the response message, not an AcsKeyInfo.
        /// </summary>
        public System.Threading.Tasks.Task<AssignAcsKeyForEmployeeResponse> AssignAcsKeyForEmployeeAsync(string employeeId, int indexNumber, AcsKeySaveData keyData, bool partOfCreateOperation) {
            AssignAcsKeyForEmployeeRequest inValue = new AssignAcsKeyForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.indexNumber = indexNumber;
            inValue.keyData = keyData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).AssignAcsKeyForEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// This operation takes the employee id directly in the contract, with no request wrapper,
        /// so the overload calls the channel itself and has no hidden message-based twin.
        /// </summary>
        public void ReindexKeys(string employeeId) {
            base.Channel.ReindexKeys(employeeId);
        }
        
        /// <summary>
        /// Returns a plain Task from the channel. A caller learns that the reindexing call
        /// completed, or failed, only by awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task ReindexKeysAsync(string employeeId) {
            return base.Channel.ReindexKeysAsync(employeeId);
        }
        
        /// <summary>
        /// Hidden entry point for changing a key's end time. Both public overloads of
        /// UpdateAcsKeyEndTime build the request that reaches it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateAcsKeyEndTimeResponse ILNetworkConfigurationService.UpdateAcsKeyEndTime(UpdateAcsKeyEndTimeRequest request) {
            return base.Channel.UpdateAcsKeyEndTime(request);
        }
        
        /// <summary>
        /// endDate is nullable and is sent as given: a null travels in the request as no value, and
        /// nothing here substitutes a default date. The long data and int indexNumber are forwarded
        /// unchecked.
        /// </summary>
        public void UpdateAcsKeyEndTime(string employeeId, long data, int indexNumber, System.Nullable<System.DateTime> endDate) {
            UpdateAcsKeyEndTimeRequest inValue = new UpdateAcsKeyEndTimeRequest();
            inValue.employeeId = employeeId;
            inValue.data = data;
            inValue.indexNumber = indexNumber;
            inValue.endDate = endDate;
            // The response is awaited only for completion. The caller gets no value back, but a
            // service fault still surfaces as an exception.
            UpdateAcsKeyEndTimeResponse retVal = ((ILNetworkConfigurationService)(this)).UpdateAcsKeyEndTime(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateAcsKeyEndTimeResponse> ILNetworkConfigurationService.UpdateAcsKeyEndTimeAsync(UpdateAcsKeyEndTimeRequest request) {
            return base.Channel.UpdateAcsKeyEndTimeAsync(request);
        }
        
        /// <summary>
        /// Mirrors the synchronous request building and returns a task of the full
        /// UpdateAcsKeyEndTimeResponse.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateAcsKeyEndTimeResponse> UpdateAcsKeyEndTimeAsync(string employeeId, long data, int indexNumber, System.Nullable<System.DateTime> endDate) {
            UpdateAcsKeyEndTimeRequest inValue = new UpdateAcsKeyEndTimeRequest();
            inValue.employeeId = employeeId;
            inValue.data = data;
            inValue.indexNumber = indexNumber;
            inValue.endDate = endDate;
            return ((ILNetworkConfigurationService)(this)).UpdateAcsKeyEndTimeAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for the forced key assignment. It is a separate contract operation
        /// from AssignAcsKeyForEmployee even though the request fields are the same.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ForceAssignAcsKeyForEmployeeResponse ILNetworkConfigurationService.ForceAssignAcsKeyForEmployee(ForceAssignAcsKeyForEmployeeRequest request) {
            return base.Channel.ForceAssignAcsKeyForEmployee(request);
        }
        
        /// <summary>
        /// Takes the same four arguments as AssignAcsKeyForEmployee but sends a
        /// ForceAssignAcsKeyForEmployeeRequest. It returns ForceAssignAcsKeyForEmployeeResult from
        /// the reply, null included.
        /// </summary>
        public AcsKeyInfo ForceAssignAcsKeyForEmployee(string employeeId, int indexNumber, AcsKeySaveData keyData, bool partOfCreateOperation) {
            ForceAssignAcsKeyForEmployeeRequest inValue = new ForceAssignAcsKeyForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.indexNumber = indexNumber;
            inValue.keyData = keyData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            ForceAssignAcsKeyForEmployeeResponse retVal = ((ILNetworkConfigurationService)(this)).ForceAssignAcsKeyForEmployee(inValue);
            return retVal.ForceAssignAcsKeyForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ForceAssignAcsKeyForEmployeeResponse> ILNetworkConfigurationService.ForceAssignAcsKeyForEmployeeAsync(ForceAssignAcsKeyForEmployeeRequest request) {
            return base.Channel.ForceAssignAcsKeyForEmployeeAsync(request);
        }
        
        /// <summary>
        /// As with the non-forced variant, the awaited task yields the response message, so the
        /// AcsKeyInfo must be read from ForceAssignAcsKeyForEmployeeResult.
        /// </summary>
        public System.Threading.Tasks.Task<ForceAssignAcsKeyForEmployeeResponse> ForceAssignAcsKeyForEmployeeAsync(string employeeId, int indexNumber, AcsKeySaveData keyData, bool partOfCreateOperation) {
            ForceAssignAcsKeyForEmployeeRequest inValue = new ForceAssignAcsKeyForEmployeeRequest();
            inValue.employeeId = employeeId;
            inValue.indexNumber = indexNumber;
            inValue.keyData = keyData;
            inValue.partOfCreateOperation = partOfCreateOperation;
            return ((ILNetworkConfigurationService)(this)).ForceAssignAcsKeyForEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Calls the channel with positional parameters and no request wrapper, so the argument
        /// order keyNumber, indexNumber, employeeID, flag must match the contract method exactly.
        /// Swapping two same-typed arguments would compile and send wrong values.
        /// </summary>
        public void SetStatusOfAcsKeyAsLost(long keyNumber, int indexNumber, string employeeID, bool partOfCreateOperation) {
            base.Channel.SetStatusOfAcsKeyAsLost(keyNumber, indexNumber, employeeID, partOfCreateOperation);
        }
        
        /// <summary>
        /// Async form of the lost-status call. It returns the channel's plain Task, so there is no
        /// response message to read.
        /// </summary>
        public System.Threading.Tasks.Task SetStatusOfAcsKeyAsLostAsync(long keyNumber, int indexNumber, string employeeID, bool partOfCreateOperation) {
            return base.Channel.SetStatusOfAcsKeyAsLostAsync(keyNumber, indexNumber, employeeID, partOfCreateOperation);
        }
        
        /// <summary>
        /// Unlike the lost-status call, this one takes no index number: only keyNumber, employeeID
        /// and the create-operation flag are passed, in that order.
        /// </summary>
        public void SetStatusOfAcsKeyAsClear(long keyNumber, string employeeID, bool partOfCreateOperation) {
            base.Channel.SetStatusOfAcsKeyAsClear(keyNumber, employeeID, partOfCreateOperation);
        }
        
        /// <summary>
        /// Returns the channel's Task directly. Failures show up when the task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task SetStatusOfAcsKeyAsClearAsync(long keyNumber, string employeeID, bool partOfCreateOperation) {
            return base.Channel.SetStatusOfAcsKeyAsClearAsync(keyNumber, employeeID, partOfCreateOperation);
        }
        
        /// <summary>
        /// Hidden entry point for linking an access point to a camera. Its response holds the
        /// created AccessPoint2CameraChain.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAccessPoint2CameraChainResponse ILNetworkConfigurationService.AddAccessPoint2CameraChain(AddAccessPoint2CameraChainRequest request) {
            return base.Channel.AddAccessPoint2CameraChain(request);
        }
        
        /// <summary>
        /// The whole save object is forwarded as one request field. The returned chain is read from
        /// AddAccessPoint2CameraChainResult, and a null from the service passes through unchanged.
        /// </summary>
        public AccessPoint2CameraChain AddAccessPoint2CameraChain(AccessPoint2CameraSaveData saveData) {
            AddAccessPoint2CameraChainRequest inValue = new AddAccessPoint2CameraChainRequest();
            inValue.saveData = saveData;
            AddAccessPoint2CameraChainResponse retVal = ((ILNetworkConfigurationService)(this)).AddAccessPoint2CameraChain(inValue);
            return retVal.AddAccessPoint2CameraChainResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAccessPoint2CameraChainResponse> ILNetworkConfigurationService.AddAccessPoint2CameraChainAsync(AddAccessPoint2CameraChainRequest request) {
            return base.Channel.AddAccessPoint2CameraChainAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the full response, so the chain sits in
        /// AddAccessPoint2CameraChainResult of the awaited value.
        /// </summary>
        public System.Threading.Tasks.Task<AddAccessPoint2CameraChainResponse> AddAccessPoint2CameraChainAsync(AccessPoint2CameraSaveData saveData) {
            AddAccessPoint2CameraChainRequest inValue = new AddAccessPoint2CameraChainRequest();
            inValue.saveData = saveData;
            return ((ILNetworkConfigurationService)(this)).AddAccessPoint2CameraChainAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for removing access-point-to-camera links by id. Both public
        /// RemoveAccessPoint2CameraChain overloads reach the channel through it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveAccessPoint2CameraChainResponse ILNetworkConfigurationService.RemoveAccessPoint2CameraChain(RemoveAccessPoint2CameraChainRequest request) {
            return base.Channel.RemoveAccessPoint2CameraChain(request);
        }
        
        /// <summary>
        /// The id array is sent unchecked. An empty or null array is passed on as is, and what the
        /// service does with it is decided on its side.
        /// </summary>
        public void RemoveAccessPoint2CameraChain(string[] ids) {
            RemoveAccessPoint2CameraChainRequest inValue = new RemoveAccessPoint2CameraChainRequest();
            inValue.ids = ids;
            RemoveAccessPoint2CameraChainResponse retVal = ((ILNetworkConfigurationService)(this)).RemoveAccessPoint2CameraChain(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveAccessPoint2CameraChainResponse> ILNetworkConfigurationService.RemoveAccessPoint2CameraChainAsync(RemoveAccessPoint2CameraChainRequest request) {
            return base.Channel.RemoveAccessPoint2CameraChainAsync(request);
        }
        
        /// <summary>
        /// Async counterpart. It yields the RemoveAccessPoint2CameraChainResponse message when
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveAccessPoint2CameraChainResponse> RemoveAccessPoint2CameraChainAsync(string[] ids) {
            RemoveAccessPoint2CameraChainRequest inValue = new RemoveAccessPoint2CameraChainRequest();
            inValue.ids = ids;
            return ((ILNetworkConfigurationService)(this)).RemoveAccessPoint2CameraChainAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for the camera-link lookup. The request's single field holds an array
        /// of ids.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAccessPoint2CameraForAccessPointResponse ILNetworkConfigurationService.GetAccessPoint2CameraForAccessPoint(GetAccessPoint2CameraForAccessPointRequest request) {
            return base.Channel.GetAccessPoint2CameraForAccessPoint(request);
        }
        
        /// <summary>
        /// Despite its singular name, driverId is an array, and it is copied by reference into the
        /// request field of the same name. The array of chains comes back from
        /// GetAccessPoint2CameraForAccessPointResult.
        /// </summary>
        public AccessPoint2CameraChain[] GetAccessPoint2CameraForAccessPoint(string[] driverId) {
            GetAccessPoint2CameraForAccessPointRequest inValue = new GetAccessPoint2CameraForAccessPointRequest();
            inValue.driverId = driverId;
            GetAccessPoint2CameraForAccessPointResponse retVal = ((ILNetworkConfigurationService)(this)).GetAccessPoint2CameraForAccessPoint(inValue);
            return retVal.GetAccessPoint2CameraForAccessPointResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAccessPoint2CameraForAccessPointResponse> ILNetworkConfigurationService.GetAccessPoint2CameraForAccessPointAsync(GetAccessPoint2CameraForAccessPointRequest request) {
            return base.Channel.GetAccessPoint2CameraForAccessPointAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the whole lookup response. Callers unwrap
        /// GetAccessPoint2CameraForAccessPointResult themselves.
        /// </summary>
        public System.Threading.Tasks.Task<GetAccessPoint2CameraForAccessPointResponse> GetAccessPoint2CameraForAccessPointAsync(string[] driverId) {
            GetAccessPoint2CameraForAccessPointRequest inValue = new GetAccessPoint2CameraForAccessPointRequest();
            inValue.driverId = driverId;
            return ((ILNetworkConfigurationService)(this)).GetAccessPoint2CameraForAccessPointAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for creating a vehicle. Its response holds the new AcsVehicle in
        /// AddAcsVehicleResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddAcsVehicleResponse ILNetworkConfigurationService.AddAcsVehicle(AddAcsVehicleRequest request) {
            return base.Channel.AddAcsVehicle(request);
        }
        
        /// <summary>
        /// The capitalised VehicleGroupID parameter is assigned to a request member of the same
        /// spelling. Renaming either side breaks the match with the contract message.
        /// </summary>
        public AcsVehicle AddAcsVehicle(string VehicleGroupID, AcsVehicleSavedData data) {
            AddAcsVehicleRequest inValue = new AddAcsVehicleRequest();
            inValue.VehicleGroupID = VehicleGroupID;
            inValue.data = data;
            AddAcsVehicleResponse retVal = ((ILNetworkConfigurationService)(this)).AddAcsVehicle(inValue);
            return retVal.AddAcsVehicleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddAcsVehicleResponse> ILNetworkConfigurationService.AddAcsVehicleAsync(AddAcsVehicleRequest request) {
            return base.Channel.AddAcsVehicleAsync(request);
        }
        
        /// <summary>
        /// Async creation returns the response message, so the created vehicle is in
        /// AddAcsVehicleResult of the awaited value.
        /// </summary>
        public System.Threading.Tasks.Task<AddAcsVehicleResponse> AddAcsVehicleAsync(string VehicleGroupID, AcsVehicleSavedData data) {
            AddAcsVehicleRequest inValue = new AddAcsVehicleRequest();
            inValue.VehicleGroupID = VehicleGroupID;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).AddAcsVehicleAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for updating an existing vehicle, identified by id, with new saved
        /// data.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveAcsVehicleResponse ILNetworkConfigurationService.SaveAcsVehicle(SaveAcsVehicleRequest request) {
            return base.Channel.SaveAcsVehicle(request);
        }
        
        /// <summary>
        /// Sends the id and the data together. The reply carries nothing that this overload
        /// returns, so only an exception signals a failed save.
        /// </summary>
        public void SaveAcsVehicle(string id, AcsVehicleSavedData data) {
            SaveAcsVehicleRequest inValue = new SaveAcsVehicleRequest();
            inValue.id = id;
            inValue.data = data;
            SaveAcsVehicleResponse retVal = ((ILNetworkConfigurationService)(this)).SaveAcsVehicle(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SaveAcsVehicleResponse> ILNetworkConfigurationService.SaveAcsVehicleAsync(SaveAcsVehicleRequest request) {
            return base.Channel.SaveAcsVehicleAsync(request);
        }
        
        /// <summary>
        /// Async counterpart. It returns a task of SaveAcsVehicleResponse.
        /// </summary>
        public System.Threading.Tasks.Task<SaveAcsVehicleResponse> SaveAcsVehicleAsync(string id, AcsVehicleSavedData data) {
            SaveAcsVehicleRequest inValue = new SaveAcsVehicleRequest();
            inValue.id = id;
            inValue.data = data;
            return ((ILNetworkConfigurationService)(this)).SaveAcsVehicleAsync(inValue);
        }
        
        /// <summary>
        /// Removal takes the vehicle id directly in the contract, so the channel is called without
        /// building a request message.
        /// </summary>
        public void RemoveAcsVehicle(string id) {
            base.Channel.RemoveAcsVehicle(id);
        }
        
        public System.Threading.Tasks.Task RemoveAcsVehicleAsync(string id) {
            return base.Channel.RemoveAcsVehicleAsync(id);
        }
        
        /// <summary>
        /// Hidden entry point for moving a set of vehicles into one group in a single call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MoveVehiclesToGroupResponse ILNetworkConfigurationService.MoveVehiclesToGroup(MoveVehiclesToGroupRequest request) {
            return base.Channel.MoveVehiclesToGroup(request);
        }
        
        /// <summary>
        /// One group id and the whole array of vehicle ids travel in one request, so the service
        /// receives them as one call, not one call per vehicle.
        /// </summary>
        public void MoveVehiclesToGroup(string groupId, string[] VehiclesIDs) {
            MoveVehiclesToGroupRequest inValue = new MoveVehiclesToGroupRequest();
            inValue.groupId = groupId;
            inValue.VehiclesIDs = VehiclesIDs;
            MoveVehiclesToGroupResponse retVal = ((ILNetworkConfigurationService)(this)).MoveVehiclesToGroup(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<MoveVehiclesToGroupResponse> ILNetworkConfigurationService.MoveVehiclesToGroupAsync(MoveVehiclesToGroupRequest request) {
            return base.Channel.MoveVehiclesToGroupAsync(request);
        }
        
        /// <summary>
        /// Returns the channel's task of the MoveVehiclesToGroupResponse message.
        /// </summary>
        public System.Threading.Tasks.Task<MoveVehiclesToGroupResponse> MoveVehiclesToGroupAsync(string groupId, string[] VehiclesIDs) {
            MoveVehiclesToGroupRequest inValue = new MoveVehiclesToGroupRequest();
            inValue.groupId = groupId;
            inValue.VehiclesIDs = VehiclesIDs;
            return ((ILNetworkConfigurationService)(this)).MoveVehiclesToGroupAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for linking an employee to vehicles. Its result has the type
        /// TupleOfArrayOfguidArrayOfguid0dMmj3_Sh.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddEmployee2VehicleChainResponse ILNetworkConfigurationService.AddEmployee2VehicleChain(AddEmployee2VehicleChainRequest request) {
            return base.Channel.AddEmployee2VehicleChain(request);
        }
        
        /// <summary>
        /// Sends the employee id with the array of EmployeesVehicle entries and returns
        /// AddEmployee2VehicleChainResult, typed as TupleOfArrayOfguidArrayOfguid0dMmj3_Sh, exactly
        /// as the service filled it.
        /// </summary>
        public TupleOfArrayOfguidArrayOfguid0dMmj3_Sh AddEmployee2VehicleChain(string employeeId, EmployeesVehicle[] vehicles) {
            AddEmployee2VehicleChainRequest inValue = new AddEmployee2VehicleChainRequest();
            inValue.employeeId = employeeId;
            inValue.vehicles = vehicles;
            AddEmployee2VehicleChainResponse retVal = ((ILNetworkConfigurationService)(this)).AddEmployee2VehicleChain(inValue);
            return retVal.AddEmployee2VehicleChainResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddEmployee2VehicleChainResponse> ILNetworkConfigurationService.AddEmployee2VehicleChainAsync(AddEmployee2VehicleChainRequest request) {
            return base.Channel.AddEmployee2VehicleChainAsync(request);
        }
        
        /// <summary>
        /// The awaited task yields AddEmployee2VehicleChainResponse, from which
        /// AddEmployee2VehicleChainResult must be read.
        /// </summary>
        public System.Threading.Tasks.Task<AddEmployee2VehicleChainResponse> AddEmployee2VehicleChainAsync(string employeeId, EmployeesVehicle[] vehicles) {
            AddEmployee2VehicleChainRequest inValue = new AddEmployee2VehicleChainRequest();
            inValue.employeeId = employeeId;
            inValue.vehicles = vehicles;
            return ((ILNetworkConfigurationService)(this)).AddEmployee2VehicleChainAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for listing an employee's vehicles. The request holds only the
        /// employee id.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVehicleForEmployeeResponse ILNetworkConfigurationService.GetVehicleForEmployee(GetVehicleForEmployeeRequest request) {
            return base.Channel.GetVehicleForEmployee(request);
        }
        
        /// <summary>
        /// Returns the AcsVehicle array from GetVehicleForEmployeeResult. Whether it is empty or
        /// null is decided by the service, and this code passes either through.
        /// </summary>
        public AcsVehicle[] GetVehicleForEmployee(string employeeId) {
            GetVehicleForEmployeeRequest inValue = new GetVehicleForEmployeeRequest();
            inValue.employeeId = employeeId;
            GetVehicleForEmployeeResponse retVal = ((ILNetworkConfigurationService)(this)).GetVehicleForEmployee(inValue);
            return retVal.GetVehicleForEmployeeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVehicleForEmployeeResponse> ILNetworkConfigurationService.GetVehicleForEmployeeAsync(GetVehicleForEmployeeRequest request) {
            return base.Channel.GetVehicleForEmployeeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVehicleForEmployeeResponse> GetVehicleForEmployeeAsync(string employeeId) {
            GetVehicleForEmployeeRequest inValue = new GetVehicleForEmployeeRequest();
            inValue.employeeId = employeeId;
            return ((ILNetworkConfigurationService)(this)).GetVehicleForEmployeeAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for the vehicle lookup variant whose request carries an extra
        /// includeRemovedEmployees flag.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVehicleForEmployeeIncludeRemovedEmployeesResponse ILNetworkConfigurationService.GetVehicleForEmployeeIncludeRemovedEmployees(GetVehicleForEmployeeIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetVehicleForEmployeeIncludeRemovedEmployees(request);
        }
        
        /// <summary>
        /// The flag is forwarded unchanged alongside the employee id. This is a distinct contract
        /// operation from GetVehicleForEmployee, not a call into it.
        /// </summary>
        public AcsVehicle[] GetVehicleForEmployeeIncludeRemovedEmployees(string employeeId, bool includeRemovedEmployees) {
            GetVehicleForEmployeeIncludeRemovedEmployeesRequest inValue = new GetVehicleForEmployeeIncludeRemovedEmployeesRequest();
            inValue.employeeId = employeeId;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            GetVehicleForEmployeeIncludeRemovedEmployeesResponse retVal = ((ILNetworkConfigurationService)(this)).GetVehicleForEmployeeIncludeRemovedEmployees(inValue);
            return retVal.GetVehicleForEmployeeIncludeRemovedEmployeesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVehicleForEmployeeIncludeRemovedEmployeesResponse> ILNetworkConfigurationService.GetVehicleForEmployeeIncludeRemovedEmployeesAsync(GetVehicleForEmployeeIncludeRemovedEmployeesRequest request) {
            return base.Channel.GetVehicleForEmployeeIncludeRemovedEmployeesAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVehicleForEmployeeIncludeRemovedEmployeesResponse> GetVehicleForEmployeeIncludeRemovedEmployeesAsync(string employeeId, bool includeRemovedEmployees) {
            GetVehicleForEmployeeIncludeRemovedEmployeesRequest inValue = new GetVehicleForEmployeeIncludeRemovedEmployeesRequest();
            inValue.employeeId = employeeId;
            inValue.includeRemovedEmployees = includeRemovedEmployees;
            return ((ILNetworkConfigurationService)(this)).GetVehicleForEmployeeIncludeRemovedEmployeesAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for the reverse lookup, from a vehicle to the employees attached to
        /// it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmployeesForVehicleResponse ILNetworkConfigurationService.GetEmployeesForVehicle(GetEmployeesForVehicleRequest request) {
            return base.Channel.GetEmployeesForVehicle(request);
        }
        
        /// <summary>
        /// Sends the vehicle id and the includeRemoved flag, and returns the
        /// AttachedEmployeesForVehicle array held in GetEmployeesForVehicleResult.
        /// </summary>
        public AttachedEmployeesForVehicle[] GetEmployeesForVehicle(string vehicleId, bool includeRemoved) {
            GetEmployeesForVehicleRequest inValue = new GetEmployeesForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemoved = includeRemoved;
            GetEmployeesForVehicleResponse retVal = ((ILNetworkConfigurationService)(this)).GetEmployeesForVehicle(inValue);
            return retVal.GetEmployeesForVehicleResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetEmployeesForVehicleResponse> ILNetworkConfigurationService.GetEmployeesForVehicleAsync(GetEmployeesForVehicleRequest request) {
            return base.Channel.GetEmployeesForVehicleAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the full GetEmployeesForVehicleResponse; callers unwrap the array
        /// themselves.
        /// </summary>
        public System.Threading.Tasks.Task<GetEmployeesForVehicleResponse> GetEmployeesForVehicleAsync(string vehicleId, bool includeRemoved) {
            GetEmployeesForVehicleRequest inValue = new GetEmployeesForVehicleRequest();
            inValue.vehicleId = vehicleId;
            inValue.includeRemoved = includeRemoved;
            return ((ILNetworkConfigurationService)(this)).GetEmployeesForVehicleAsync(inValue);
        }
        
        /// <summary>
        /// Takes the employee id directly in the contract, so it calls the channel with the plain
        /// string and no request message.
        /// </summary>
        public void RemoveAllEmployee2VehicleChainForEmployee(string employeeId) {
            base.Channel.RemoveAllEmployee2VehicleChainForEmployee(employeeId);
        }
        
        public System.Threading.Tasks.Task RemoveAllEmployee2VehicleChainForEmployeeAsync(string employeeId) {
            return base.Channel.RemoveAllEmployee2VehicleChainForEmployeeAsync(employeeId);
        }
        
        /// <summary>
        /// Hidden entry point for writing a log message against an access point. Its response
        /// carries a long result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddLogMessageForAccessPointResponse ILNetworkConfigurationService.AddLogMessageForAccessPoint(AddLogMessageForAccessPointRequest request) {
            return base.Channel.AddLogMessageForAccessPoint(request);
        }
        
        /// <summary>
        /// All eight arguments are copied into the request without checks: dateTime is a
        /// non-nullable DateTime, so some value is always sent, while the string arguments may be
        /// null. The long returned is whatever the service placed in
        /// AddLogMessageForAccessPointResult.
        /// </summary>
        public long AddLogMessageForAccessPoint(string accessPointID, long keyNumber, LogMsgSubType subType, System.DateTime dateTime, string message, string details, string operatorID, string vehicleID) {
            AddLogMessageForAccessPointRequest inValue = new AddLogMessageForAccessPointRequest();
            inValue.accessPointID = accessPointID;
            inValue.keyNumber = keyNumber;
            inValue.subType = subType;
            inValue.dateTime = dateTime;
            inValue.message = message;
            inValue.details = details;
            inValue.operatorID = operatorID;
            inValue.vehicleID = vehicleID;
            AddLogMessageForAccessPointResponse retVal = ((ILNetworkConfigurationService)(this)).AddLogMessageForAccessPoint(inValue);
            return retVal.AddLogMessageForAccessPointResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddLogMessageForAccessPointResponse> ILNetworkConfigurationService.AddLogMessageForAccessPointAsync(AddLogMessageForAccessPointRequest request) {
            return base.Channel.AddLogMessageForAccessPointAsync(request);
        }
        
        /// <summary>
        /// Builds the same eight-field request and returns the task of the response. The long
        /// result must be read from AddLogMessageForAccessPointResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<AddLogMessageForAccessPointResponse> AddLogMessageForAccessPointAsync(string accessPointID, long keyNumber, LogMsgSubType subType, System.DateTime dateTime, string message, string details, string operatorID, string vehicleID) {
            AddLogMessageForAccessPointRequest inValue = new AddLogMessageForAccessPointRequest();
            inValue.accessPointID = accessPointID;
            inValue.keyNumber = keyNumber;
            inValue.subType = subType;
            inValue.dateTime = dateTime;
            inValue.message = message;
            inValue.details = details;
            inValue.operatorID = operatorID;
            inValue.vehicleID = vehicleID;
            return ((ILNetworkConfigurationService)(this)).AddLogMessageForAccessPointAsync(inValue);
        }
        
        /// <summary>
        /// Hidden entry point for storing a nullable date-time value, keyed by owner and field ids,
        /// together with a SavedFieldContext.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetAdditionalDateTimeValueResponse ILNetworkConfigurationService.SetAdditionalDateTimeValue(SetAdditionalDateTimeValueRequest request) {
            return base.Channel.SetAdditionalDateTimeValue(request);
        }
        
        /// <summary>
        /// A null value is sent as such, with nothing substituted. The flag and the
        /// SavedFieldContext are forwarded unchanged, and only an exception reports a failure,
        /// since nothing is returned.
        /// </summary>
        public void SetAdditionalDateTimeValue(string ownerId, string fieldId, System.Nullable<System.DateTime> value, bool partOfCreateOperation, SavedFieldContext savedFieldContext) {
            SetAdditionalDateTimeValueRequest inValue = new SetAdditionalDateTimeValueRequest();
            inValue.ownerId = ownerId;
            inValue.fieldId = fieldId;
            inValue.value = value;
            inValue.partOfCreateOperation = partOfCreateOperation;
            inValue.savedFieldContext = savedFieldContext;
            SetAdditionalDateTimeValueResponse retVal = ((ILNetworkConfigurationService)(this)).SetAdditionalDateTimeValue(inValue);
        }
        
        /// <summary>
        /// Async message-based member. It returns the channel's task of
        /// SetAdditionalDateTimeValueResponse without awaiting it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SetAdditionalDateTimeValueResponse> ILNetworkConfigurationService.SetAdditionalDateTimeValueAsync(SetAdditionalDateTimeValueRequest request) {
            return base.Channel.SetAdditionalDateTimeValueAsync(request);
        }
    }
}
