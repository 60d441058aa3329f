/*
 * Gives the WCF client for ILNetworkConfigurationService its calls for ISS entries, drivers, event
 * playback, camera lists, device configuration loads, and key, slot and door operations. Most
 * operations come as three members. An explicit interface implementation passes a ready request
 * message straight to base.Channel. A public sync overload and a public async overload take plain
 * arguments, pack them into a new request object, and call back through that explicit member. Sync
 * overloads block until the reply arrives and return the response's single result field where one
 * exists; async overloads return the whole response task. Nothing here checks arguments or catches
 * exceptions, so nulls go to the service as passed and channel faults reach the caller.
 */
namespace CalraTec {
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        
        /// <summary>
        /// Copies address and port into a new ClearFaceXRequest and calls the interface member that
        /// takes the request. The cast of this to the interface picks that member rather than this
        /// (string, int) overload. No range check is made on port, so zero, negative or
        /// out-of-range values reach the service unchanged. The caller gets the whole
        /// ClearFaceXResponse task and must await it to see any fault.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.ClearFaceXResponse> ClearFaceXAsync(string address, int port) {
            CalraTec.ClearFaceXRequest inValue = new CalraTec.ClearFaceXRequest();
            inValue.address = address;
            inValue.port = port;
            return ((CalraTec.ILNetworkConfigurationService)(this)).ClearFaceXAsync(inValue);
        }
        
        /// <summary>
        /// Explicit interface implementation, reachable only through an
        /// ILNetworkConfigurationService reference. It hands the prepared request to base.Channel,
        /// the proxy that ClientBase creates, and returns the response as received. The Advanced
        /// editor-browsable setting keeps this message-level form out of normal IntelliSense lists,
        /// so callers mostly see the plain-argument overloads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveISS_IIDKsResponse CalraTec.ILNetworkConfigurationService.RemoveISS_IIDKs(CalraTec.RemoveISS_IIDKsRequest request) {
            // Once a call faults the underlying channel, later calls through the same client throw
            // CommunicationObjectFaultedException, so a client that has failed must be replaced
            // rather than reused.
            return base.Channel.RemoveISS_IIDKs(request);
        }
        
        /// <summary>
        /// Sends the string ids for removal and blocks until the service replies. The overload
        /// returns void, so the caller learns of success only because no exception was thrown.
        /// </summary>
        public void RemoveISS_IIDKs(string[] ids) {
            CalraTec.RemoveISS_IIDKsRequest inValue = new CalraTec.RemoveISS_IIDKsRequest();
            inValue.ids = ids;
            // A null or empty ids array is stored in the request unchanged; no validation happens
            // on this side.
            CalraTec.RemoveISS_IIDKsResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_IIDKs(inValue);
        }
        
        /// <summary>
        /// Returns the channel's task without awaiting it, so any fault is raised only when the
        /// caller awaits or inspects the task.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_IIDKsResponse> CalraTec.ILNetworkConfigurationService.RemoveISS_IIDKsAsync(CalraTec.RemoveISS_IIDKsRequest request) {
            return base.Channel.RemoveISS_IIDKsAsync(request);
        }
        
        /// <summary>
        /// The request is built synchronously before the task exists. Unlike the void sync
        /// overload, this returns the full RemoveISS_IIDKsResponse task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveISS_IIDKsResponse> RemoveISS_IIDKsAsync(string[] ids) {
            CalraTec.RemoveISS_IIDKsRequest inValue = new CalraTec.RemoveISS_IIDKsRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_IIDKsAsync(inValue);
        }
        
        /// <summary>
        /// Message-level removal for recognition entries; the request passes to the channel
        /// untouched and the response returns as received.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveISS_RecognitionResponse CalraTec.ILNetworkConfigurationService.RemoveISS_Recognition(CalraTec.RemoveISS_RecognitionRequest request) {
            return base.Channel.RemoveISS_Recognition(request);
        }
        
        /// <summary>
        /// Same removal flow as RemoveISS_IIDKs, applied to recognition entries keyed by string
        /// ids. It blocks until the reply or a thrown fault.
        /// </summary>
        public void RemoveISS_Recognition(string[] ids) {
            CalraTec.RemoveISS_RecognitionRequest inValue = new CalraTec.RemoveISS_RecognitionRequest();
            inValue.ids = ids;
            CalraTec.RemoveISS_RecognitionResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_Recognition(inValue);
        }
        
        /// <summary>
        /// Async message-level form; the task comes straight from the channel, and this member adds
        /// no continuation or error handling.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_RecognitionResponse> CalraTec.ILNetworkConfigurationService.RemoveISS_RecognitionAsync(CalraTec.RemoveISS_RecognitionRequest request) {
            return base.Channel.RemoveISS_RecognitionAsync(request);
        }
        
        /// <summary>
        /// Packs ids into a new request and returns the channel task for it. Awaiting the task is
        /// the only way to see whether the removal failed.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveISS_RecognitionResponse> RemoveISS_RecognitionAsync(string[] ids) {
            CalraTec.RemoveISS_RecognitionRequest inValue = new CalraTec.RemoveISS_RecognitionRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_RecognitionAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a driver removal request unchanged to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveISS_DriversResponse CalraTec.ILNetworkConfigurationService.RemoveISS_Drivers(CalraTec.RemoveISS_DriversRequest request) {
            return base.Channel.RemoveISS_Drivers(request);
        }
        
        /// <summary>
        /// Driver removal takes int ids, not the string ids of the IIDK and recognition removals.
        /// This matches the int id that Save_ISS_Driver takes, so driver ids and the other ids
        /// cannot be mixed in one call.
        /// </summary>
        public void RemoveISS_Drivers(int[] ids) {
            CalraTec.RemoveISS_DriversRequest inValue = new CalraTec.RemoveISS_DriversRequest();
            inValue.ids = ids;
            CalraTec.RemoveISS_DriversResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_Drivers(inValue);
        }
        
        /// <summary>
        /// Returns the channel's task for the driver removal message directly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveISS_DriversResponse> CalraTec.ILNetworkConfigurationService.RemoveISS_DriversAsync(CalraTec.RemoveISS_DriversRequest request) {
            return base.Channel.RemoveISS_DriversAsync(request);
        }
        
        /// <summary>
        /// Async driver removal; the int array goes into the request as given, and the task's
        /// result is the whole RemoveISS_DriversResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveISS_DriversResponse> RemoveISS_DriversAsync(int[] ids) {
            CalraTec.RemoveISS_DriversRequest inValue = new CalraTec.RemoveISS_DriversRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveISS_DriversAsync(inValue);
        }
        
        /// <summary>
        /// Message-level save for an IIDK entry, passed straight through to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Save_ISS_IIDKResponse CalraTec.ILNetworkConfigurationService.Save_ISS_IIDK(CalraTec.Save_ISS_IIDKRequest request) {
            return base.Channel.Save_ISS_IIDK(request);
        }
        
        /// <summary>
        /// Sends updated values for the entry whose string id is given, the same kind of id
        /// RemoveISS_IIDKs takes. Neither id nor data is checked for null before the call, and the
        /// method returns nothing, so only an exception signals failure.
        /// </summary>
        public void Save_ISS_IIDK(string id, CalraTec.ISS_IIDK_SaveData data) {
            CalraTec.Save_ISS_IIDKRequest inValue = new CalraTec.Save_ISS_IIDKRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.Save_ISS_IIDKResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_IIDK(inValue);
        }
        
        /// <summary>
        /// Async save at message level; no extra handling beyond returning the channel task.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_IIDKResponse> CalraTec.ILNetworkConfigurationService.Save_ISS_IIDKAsync(CalraTec.Save_ISS_IIDKRequest request) {
            return base.Channel.Save_ISS_IIDKAsync(request);
        }
        
        /// <summary>
        /// Builds a save request from id and data and returns the task. The order of the two
        /// assignments does not matter, since both only fill request fields before the single
        /// channel call.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Save_ISS_IIDKResponse> Save_ISS_IIDKAsync(string id, CalraTec.ISS_IIDK_SaveData data) {
            CalraTec.Save_ISS_IIDKRequest inValue = new CalraTec.Save_ISS_IIDKRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_IIDKAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a recognition save request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Save_ISS_RecognitionResponse CalraTec.ILNetworkConfigurationService.Save_ISS_Recognition(CalraTec.Save_ISS_RecognitionRequest request) {
            return base.Channel.Save_ISS_Recognition(request);
        }
        
        /// <summary>
        /// Updates a recognition entry by string id with the given data and blocks until the
        /// service answers.
        /// </summary>
        public void Save_ISS_Recognition(string id, CalraTec.ISS_Recognition_SaveData data) {
            CalraTec.Save_ISS_RecognitionRequest inValue = new CalraTec.Save_ISS_RecognitionRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.Save_ISS_RecognitionResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_Recognition(inValue);
        }
        
        /// <summary>
        /// Async message-level recognition save, returned directly from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_RecognitionResponse> CalraTec.ILNetworkConfigurationService.Save_ISS_RecognitionAsync(CalraTec.Save_ISS_RecognitionRequest request) {
            return base.Channel.Save_ISS_RecognitionAsync(request);
        }
        
        /// <summary>
        /// Async recognition save; the caller awaits the full Save_ISS_RecognitionResponse to
        /// observe completion or a fault.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Save_ISS_RecognitionResponse> Save_ISS_RecognitionAsync(string id, CalraTec.ISS_Recognition_SaveData data) {
            CalraTec.Save_ISS_RecognitionRequest inValue = new CalraTec.Save_ISS_RecognitionRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_RecognitionAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a driver save request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Save_ISS_DriverResponse CalraTec.ILNetworkConfigurationService.Save_ISS_Driver(CalraTec.Save_ISS_DriverRequest request) {
            return base.Channel.Save_ISS_Driver(request);
        }
        
        /// <summary>
        /// Driver save takes an int id, unlike the string ids of the IIDK and recognition saves.
        /// Any int, including zero or a negative value, is sent without a check.
        /// </summary>
        public void Save_ISS_Driver(int id, CalraTec.ISS_Driver_SaveData data) {
            CalraTec.Save_ISS_DriverRequest inValue = new CalraTec.Save_ISS_DriverRequest();
            inValue.id = id;
            inValue.data = data;
            CalraTec.Save_ISS_DriverResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_Driver(inValue);
        }
        
        /// <summary>
        /// Async message-level driver save from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Save_ISS_DriverResponse> CalraTec.ILNetworkConfigurationService.Save_ISS_DriverAsync(CalraTec.Save_ISS_DriverRequest request) {
            return base.Channel.Save_ISS_DriverAsync(request);
        }
        
        /// <summary>
        /// Async driver save; the request is filled before the task is returned.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Save_ISS_DriverResponse> Save_ISS_DriverAsync(int id, CalraTec.ISS_Driver_SaveData data) {
            CalraTec.Save_ISS_DriverRequest inValue = new CalraTec.Save_ISS_DriverRequest();
            inValue.id = id;
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Save_ISS_DriverAsync(inValue);
        }
        
        /// <summary>
        /// Message-level add for an IIDK entry; its response carries the Add_ISS_IIDKResult that
        /// the sync overload unwraps.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Add_ISS_IIDKResponse CalraTec.ILNetworkConfigurationService.Add_ISS_IIDK(CalraTec.Add_ISS_IIDKRequest request) {
            return base.Channel.Add_ISS_IIDK(request);
        }
        
        /// <summary>
        /// Creates an entry from data alone. Unlike Save_ISS_IIDK, no id is passed in, and the
        /// method returns the ISS_IIDK_SlimInfo the service places in the response.
        /// </summary>
        public CalraTec.ISS_IIDK_SlimInfo Add_ISS_IIDK(CalraTec.ISS_IIDK_SaveData data) {
            CalraTec.Add_ISS_IIDKRequest inValue = new CalraTec.Add_ISS_IIDKRequest();
            inValue.data = data;
            CalraTec.Add_ISS_IIDKResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_IIDK(inValue);
            // The response is dereferenced without a null check, and only its result field reaches
            // the caller; a null result would be returned as null.
            return retVal.Add_ISS_IIDKResult;
        }
        
        /// <summary>
        /// Async message-level add, handed back as the channel task.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_IIDKResponse> CalraTec.ILNetworkConfigurationService.Add_ISS_IIDKAsync(CalraTec.Add_ISS_IIDKRequest request) {
            return base.Channel.Add_ISS_IIDKAsync(request);
        }
        
        /// <summary>
        /// Returns the whole Add_ISS_IIDKResponse task. To get the same ISS_IIDK_SlimInfo the sync
        /// overload returns, read Add_ISS_IIDKResult from the awaited value.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Add_ISS_IIDKResponse> Add_ISS_IIDKAsync(CalraTec.ISS_IIDK_SaveData data) {
            CalraTec.Add_ISS_IIDKRequest inValue = new CalraTec.Add_ISS_IIDKRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_IIDKAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a recognition add request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Add_ISS_RecognitionResponse CalraTec.ILNetworkConfigurationService.Add_ISS_Recognition(CalraTec.Add_ISS_RecognitionRequest request) {
            return base.Channel.Add_ISS_Recognition(request);
        }
        
        /// <summary>
        /// Adds a recognition entry and returns the ISS_Recognition_SlimInfo taken from
        /// Add_ISS_RecognitionResult.
        /// </summary>
        public CalraTec.ISS_Recognition_SlimInfo Add_ISS_Recognition(CalraTec.ISS_Recognition_SaveData data) {
            CalraTec.Add_ISS_RecognitionRequest inValue = new CalraTec.Add_ISS_RecognitionRequest();
            inValue.data = data;
            CalraTec.Add_ISS_RecognitionResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_Recognition(inValue);
            return retVal.Add_ISS_RecognitionResult;
        }
        
        /// <summary>
        /// Async message-level recognition add from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_RecognitionResponse> CalraTec.ILNetworkConfigurationService.Add_ISS_RecognitionAsync(CalraTec.Add_ISS_RecognitionRequest request) {
            return base.Channel.Add_ISS_RecognitionAsync(request);
        }
        
        /// <summary>
        /// Async recognition add; the caller unwraps Add_ISS_RecognitionResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Add_ISS_RecognitionResponse> Add_ISS_RecognitionAsync(CalraTec.ISS_Recognition_SaveData data) {
            CalraTec.Add_ISS_RecognitionRequest inValue = new CalraTec.Add_ISS_RecognitionRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_RecognitionAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a driver add request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Add_ISS_DriverResponse CalraTec.ILNetworkConfigurationService.Add_ISS_Driver(CalraTec.Add_ISS_DriverRequest request) {
            return base.Channel.Add_ISS_Driver(request);
        }
        
        /// <summary>
        /// Adds a driver from its save data and returns the ISS_Driver_SlimInfo in
        /// Add_ISS_DriverResult. The save and remove calls for drivers take int ids, while this
        /// call takes none.
        /// </summary>
        public CalraTec.ISS_Driver_SlimInfo Add_ISS_Driver(CalraTec.ISS_Driver_SaveData data) {
            CalraTec.Add_ISS_DriverRequest inValue = new CalraTec.Add_ISS_DriverRequest();
            inValue.data = data;
            CalraTec.Add_ISS_DriverResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_Driver(inValue);
            return retVal.Add_ISS_DriverResult;
        }
        
        /// <summary>
        /// Async message-level driver add from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverResponse> CalraTec.ILNetworkConfigurationService.Add_ISS_DriverAsync(CalraTec.Add_ISS_DriverRequest request) {
            return base.Channel.Add_ISS_DriverAsync(request);
        }
        
        /// <summary>
        /// Async driver add returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverResponse> Add_ISS_DriverAsync(CalraTec.ISS_Driver_SaveData data) {
            CalraTec.Add_ISS_DriverRequest inValue = new CalraTec.Add_ISS_DriverRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_DriverAsync(inValue);
        }
        
        /// <summary>
        /// This operation takes its string directly in the interface signature, so no request
        /// object is built and the call goes straight to base.Channel. Like the other void calls,
        /// failure shows only as an exception.
        /// </summary>
        public void UpdateSecurOSConfiguration(string iidkId) {
            base.Channel.UpdateSecurOSConfiguration(iidkId);
        }
        
        /// <summary>
        /// Returns a plain Task because the operation yields no value; awaiting it surfaces any
        /// channel fault.
        /// </summary>
        public System.Threading.Tasks.Task UpdateSecurOSConfigurationAsync(string iidkId) {
            return base.Channel.UpdateSecurOSConfigurationAsync(iidkId);
        }
        
        /// <summary>
        /// Forwards a camera-list request unchanged to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetSecureOSCamerasResponse CalraTec.ILNetworkConfigurationService.GetSecureOSCameras(CalraTec.GetSecureOSCamerasRequest request) {
            return base.Channel.GetSecureOSCameras(request);
        }
        
        /// <summary>
        /// The result is a jagged array. Each inner array is the DataContractSerializer form of one
        /// string-to-string dictionary, a list of key/value pairs, and each outer element is one
        /// such dictionary. For example, result[0] holds the pairs of the first entry the service
        /// reports.
        /// </summary>
        public CalraTec.ArrayOfKeyValueOfstringstringKeyValueOfstringstring[][] GetSecureOSCameras(string iidkId) {
            CalraTec.GetSecureOSCamerasRequest inValue = new CalraTec.GetSecureOSCamerasRequest();
            inValue.iidkId = iidkId;
            CalraTec.GetSecureOSCamerasResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetSecureOSCameras(inValue);
            return retVal.GetSecureOSCamerasResult;
        }
        
        /// <summary>
        /// Async message-level camera-list call returned from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetSecureOSCamerasResponse> CalraTec.ILNetworkConfigurationService.GetSecureOSCamerasAsync(CalraTec.GetSecureOSCamerasRequest request) {
            return base.Channel.GetSecureOSCamerasAsync(request);
        }
        
        /// <summary>
        /// Async camera list; the caller reads GetSecureOSCamerasResult from the awaited response
        /// to get the same jagged array.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetSecureOSCamerasResponse> GetSecureOSCamerasAsync(string iidkId) {
            CalraTec.GetSecureOSCamerasRequest inValue = new CalraTec.GetSecureOSCamerasRequest();
            inValue.iidkId = iidkId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetSecureOSCamerasAsync(inValue);
        }
        
        /// <summary>
        /// Forwards an event playback add request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Add_ISS_DriverEventPlaybackResponse CalraTec.ILNetworkConfigurationService.Add_ISS_DriverEventPlayback(CalraTec.Add_ISS_DriverEventPlaybackRequest request) {
            return base.Channel.Add_ISS_DriverEventPlayback(request);
        }
        
        /// <summary>
        /// Adds an event playback entry from ISS_DriverEventPlaybackSaveData. The removal below
        /// takes ISS_DriverEventPlaybackSlimInfo instead, so the two calls use different data
        /// shapes for the same kind of entry.
        /// </summary>
        public void Add_ISS_DriverEventPlayback(CalraTec.ISS_DriverEventPlaybackSaveData data) {
            CalraTec.Add_ISS_DriverEventPlaybackRequest inValue = new CalraTec.Add_ISS_DriverEventPlaybackRequest();
            inValue.data = data;
            CalraTec.Add_ISS_DriverEventPlaybackResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_DriverEventPlayback(inValue);
        }
        
        /// <summary>
        /// Async message-level playback add from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverEventPlaybackResponse> CalraTec.ILNetworkConfigurationService.Add_ISS_DriverEventPlaybackAsync(CalraTec.Add_ISS_DriverEventPlaybackRequest request) {
            return base.Channel.Add_ISS_DriverEventPlaybackAsync(request);
        }
        
        /// <summary>
        /// Async playback add returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Add_ISS_DriverEventPlaybackResponse> Add_ISS_DriverEventPlaybackAsync(CalraTec.ISS_DriverEventPlaybackSaveData data) {
            CalraTec.Add_ISS_DriverEventPlaybackRequest inValue = new CalraTec.Add_ISS_DriverEventPlaybackRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Add_ISS_DriverEventPlaybackAsync(inValue);
        }
        
        /// <summary>
        /// Forwards an event playback removal request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.Remove_ISS_DriverEventPlaybackResponse CalraTec.ILNetworkConfigurationService.Remove_ISS_DriverEventPlayback(CalraTec.Remove_ISS_DriverEventPlaybackRequest request) {
            return base.Channel.Remove_ISS_DriverEventPlayback(request);
        }
        
        /// <summary>
        /// Removes an event playback entry identified by a SlimInfo object rather than by an id.
        /// The object is sent as given, with no null check.
        /// </summary>
        public void Remove_ISS_DriverEventPlayback(CalraTec.ISS_DriverEventPlaybackSlimInfo data) {
            CalraTec.Remove_ISS_DriverEventPlaybackRequest inValue = new CalraTec.Remove_ISS_DriverEventPlaybackRequest();
            inValue.data = data;
            CalraTec.Remove_ISS_DriverEventPlaybackResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).Remove_ISS_DriverEventPlayback(inValue);
        }
        
        /// <summary>
        /// Async message-level playback removal from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.Remove_ISS_DriverEventPlaybackResponse> CalraTec.ILNetworkConfigurationService.Remove_ISS_DriverEventPlaybackAsync(CalraTec.Remove_ISS_DriverEventPlaybackRequest request) {
            return base.Channel.Remove_ISS_DriverEventPlaybackAsync(request);
        }
        
        /// <summary>
        /// Async playback removal; await the task to learn whether it failed.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.Remove_ISS_DriverEventPlaybackResponse> Remove_ISS_DriverEventPlaybackAsync(CalraTec.ISS_DriverEventPlaybackSlimInfo data) {
            CalraTec.Remove_ISS_DriverEventPlaybackRequest inValue = new CalraTec.Remove_ISS_DriverEventPlaybackRequest();
            inValue.data = data;
            return ((CalraTec.ILNetworkConfigurationService)(this)).Remove_ISS_DriverEventPlaybackAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a device configuration load request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.LoadPanasonicConfigurationResponse CalraTec.ILNetworkConfigurationService.LoadPanasonicConfiguration(CalraTec.LoadPanasonicConfigurationRequest request) {
            return base.Channel.LoadPanasonicConfiguration(request);
        }
        
        /// <summary>
        /// Packs the device server id, address, login, password, HTTP port and devType into one
        /// request and returns the result field of the reply. The credentials go into the request
        /// message exactly as passed. httpPort and devType are not range-checked, so values such as
        /// 0 or -1 reach the service unchanged.
        /// </summary>
        public CalraTec.PanasonicCameraCollectionResult LoadPanasonicConfiguration(string deviceServerId, string ip, string login, string password, int httpPort, int devType) {
            CalraTec.LoadPanasonicConfigurationRequest inValue = new CalraTec.LoadPanasonicConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            inValue.httpPort = httpPort;
            inValue.devType = devType;
            CalraTec.LoadPanasonicConfigurationResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).LoadPanasonicConfiguration(inValue);
            return retVal.LoadPanasonicConfigurationResult;
        }
        
        /// <summary>
        /// Async message-level configuration load from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.LoadPanasonicConfigurationResponse> CalraTec.ILNetworkConfigurationService.LoadPanasonicConfigurationAsync(CalraTec.LoadPanasonicConfigurationRequest request) {
            return base.Channel.LoadPanasonicConfigurationAsync(request);
        }
        
        /// <summary>
        /// Async configuration load; the six arguments fill the request in the same way as the sync
        /// overload, and the caller unwraps LoadPanasonicConfigurationResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.LoadPanasonicConfigurationResponse> LoadPanasonicConfigurationAsync(string deviceServerId, string ip, string login, string password, int httpPort, int devType) {
            CalraTec.LoadPanasonicConfigurationRequest inValue = new CalraTec.LoadPanasonicConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            inValue.httpPort = httpPort;
            inValue.devType = devType;
            return ((CalraTec.ILNetworkConfigurationService)(this)).LoadPanasonicConfigurationAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a driver update request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.UpdateBasIpDriversResponse CalraTec.ILNetworkConfigurationService.UpdateBasIpDrivers(CalraTec.UpdateBasIpDriversRequest request) {
            return base.Channel.UpdateBasIpDrivers(request);
        }
        
        /// <summary>
        /// Sends a server id, an array of resource property values and a version value, and returns
        /// the LDriverFullInfo array from the response. The resources array goes into the request
        /// as given, whether it is null, empty or holds many entries.
        /// </summary>
        public CalraTec.LDriverFullInfo[] UpdateBasIpDrivers(string serverID, CalraTec.LResourcePropertyValues[] resources, CalraTec.BasIPVersion basIpVersion) {
            CalraTec.UpdateBasIpDriversRequest inValue = new CalraTec.UpdateBasIpDriversRequest();
            inValue.serverID = serverID;
            inValue.resources = resources;
            inValue.basIpVersion = basIpVersion;
            CalraTec.UpdateBasIpDriversResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).UpdateBasIpDrivers(inValue);
            return retVal.UpdateBasIpDriversResult;
        }
        
        /// <summary>
        /// Async message-level driver update from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.UpdateBasIpDriversResponse> CalraTec.ILNetworkConfigurationService.UpdateBasIpDriversAsync(CalraTec.UpdateBasIpDriversRequest request) {
            return base.Channel.UpdateBasIpDriversAsync(request);
        }
        
        /// <summary>
        /// Async driver update returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.UpdateBasIpDriversResponse> UpdateBasIpDriversAsync(string serverID, CalraTec.LResourcePropertyValues[] resources, CalraTec.BasIPVersion basIpVersion) {
            CalraTec.UpdateBasIpDriversRequest inValue = new CalraTec.UpdateBasIpDriversRequest();
            inValue.serverID = serverID;
            inValue.resources = resources;
            inValue.basIpVersion = basIpVersion;
            return ((CalraTec.ILNetworkConfigurationService)(this)).UpdateBasIpDriversAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a recognition service configuration load request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse CalraTec.ILNetworkConfigurationService.LoadNTechLabRecognitionServiceConfiguration(CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest request) {
            return base.Channel.LoadNTechLabRecognitionServiceConfiguration(request);
        }
        
        /// <summary>
        /// Takes a device server id, address and credentials, sends them in one request, and
        /// returns the result object from the reply. There is no port argument here, unlike the
        /// six-argument load above.
        /// </summary>
        public CalraTec.NTechLabRecognitionServiceResult LoadNTechLabRecognitionServiceConfiguration(string deviceServerId, string ip, string login, string password) {
            CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest inValue = new CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).LoadNTechLabRecognitionServiceConfiguration(inValue);
            return retVal.LoadNTechLabRecognitionServiceConfigurationResult;
        }
        
        /// <summary>
        /// Async message-level recognition service load from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse> CalraTec.ILNetworkConfigurationService.LoadNTechLabRecognitionServiceConfigurationAsync(CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest request) {
            return base.Channel.LoadNTechLabRecognitionServiceConfigurationAsync(request);
        }
        
        /// <summary>
        /// Async recognition service load; the result object sits in the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.LoadNTechLabRecognitionServiceConfigurationResponse> LoadNTechLabRecognitionServiceConfigurationAsync(string deviceServerId, string ip, string login, string password) {
            CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest inValue = new CalraTec.LoadNTechLabRecognitionServiceConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            return ((CalraTec.ILNetworkConfigurationService)(this)).LoadNTechLabRecognitionServiceConfigurationAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a controller configuration load request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.LoadKeyKeeperServiceConfigurationResponse CalraTec.ILNetworkConfigurationService.LoadKeyKeeperServiceConfiguration(CalraTec.LoadKeyKeeperServiceConfigurationRequest request) {
            return base.Channel.LoadKeyKeeperServiceConfiguration(request);
        }
        
        /// <summary>
        /// Loads controller configuration from a device server id, address and credentials, using
        /// the same four-argument shape as the recognition service load. It returns the
        /// KeyKeeperControllerResult field of the reply.
        /// </summary>
        public CalraTec.KeyKeeperControllerResult LoadKeyKeeperServiceConfiguration(string deviceServerId, string ip, string login, string password) {
            CalraTec.LoadKeyKeeperServiceConfigurationRequest inValue = new CalraTec.LoadKeyKeeperServiceConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            CalraTec.LoadKeyKeeperServiceConfigurationResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).LoadKeyKeeperServiceConfiguration(inValue);
            return retVal.LoadKeyKeeperServiceConfigurationResult;
        }
        
        /// <summary>
        /// Async message-level controller load from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.LoadKeyKeeperServiceConfigurationResponse> CalraTec.ILNetworkConfigurationService.LoadKeyKeeperServiceConfigurationAsync(CalraTec.LoadKeyKeeperServiceConfigurationRequest request) {
            return base.Channel.LoadKeyKeeperServiceConfigurationAsync(request);
        }
        
        /// <summary>
        /// Async controller load returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.LoadKeyKeeperServiceConfigurationResponse> LoadKeyKeeperServiceConfigurationAsync(string deviceServerId, string ip, string login, string password) {
            CalraTec.LoadKeyKeeperServiceConfigurationRequest inValue = new CalraTec.LoadKeyKeeperServiceConfigurationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.ip = ip;
            inValue.login = login;
            inValue.password = password;
            return ((CalraTec.ILNetworkConfigurationService)(this)).LoadKeyKeeperServiceConfigurationAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a slot status request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetKeyKeeperSlotsStatusResponse CalraTec.ILNetworkConfigurationService.GetKeyKeeperSlotsStatus(CalraTec.GetKeyKeeperSlotsStatusRequest request) {
            return base.Channel.GetKeyKeeperSlotsStatus(request);
        }
        
        /// <summary>
        /// Selects one cabinet with three string ids, the device server, the controller and the
        /// cabinet, and returns its CabinetStatus. All three ids are sent unchecked.
        /// </summary>
        public CalraTec.CabinetStatus GetKeyKeeperSlotsStatus(string deviceServerId, string keyKeeperControllerId, string cabinetID) {
            CalraTec.GetKeyKeeperSlotsStatusRequest inValue = new CalraTec.GetKeyKeeperSlotsStatusRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.keyKeeperControllerId = keyKeeperControllerId;
            inValue.cabinetID = cabinetID;
            CalraTec.GetKeyKeeperSlotsStatusResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetKeyKeeperSlotsStatus(inValue);
            return retVal.GetKeyKeeperSlotsStatusResult;
        }
        
        /// <summary>
        /// Async message-level slot status call from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetKeyKeeperSlotsStatusResponse> CalraTec.ILNetworkConfigurationService.GetKeyKeeperSlotsStatusAsync(CalraTec.GetKeyKeeperSlotsStatusRequest request) {
            return base.Channel.GetKeyKeeperSlotsStatusAsync(request);
        }
        
        /// <summary>
        /// Async slot status; the CabinetStatus is read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetKeyKeeperSlotsStatusResponse> GetKeyKeeperSlotsStatusAsync(string deviceServerId, string keyKeeperControllerId, string cabinetID) {
            CalraTec.GetKeyKeeperSlotsStatusRequest inValue = new CalraTec.GetKeyKeeperSlotsStatusRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.keyKeeperControllerId = keyKeeperControllerId;
            inValue.cabinetID = cabinetID;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetKeyKeeperSlotsStatusAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a key location request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.GetKeyLocationResponse CalraTec.ILNetworkConfigurationService.GetKeyLocation(CalraTec.GetKeyLocationRequest request) {
            return base.Channel.GetKeyLocation(request);
        }
        
        /// <summary>
        /// Looks up a key by number on a device server and returns a RoomKeyInfo. keyNumber is a
        /// uint, so a negative number cannot be passed, but 0 can.
        /// </summary>
        public CalraTec.RoomKeyInfo GetKeyLocation(string deviceServerId, uint keyNumber) {
            CalraTec.GetKeyLocationRequest inValue = new CalraTec.GetKeyLocationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.keyNumber = keyNumber;
            CalraTec.GetKeyLocationResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).GetKeyLocation(inValue);
            return retVal.GetKeyLocationResult;
        }
        
        /// <summary>
        /// Async message-level key location call from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.GetKeyLocationResponse> CalraTec.ILNetworkConfigurationService.GetKeyLocationAsync(CalraTec.GetKeyLocationRequest request) {
            return base.Channel.GetKeyLocationAsync(request);
        }
        
        /// <summary>
        /// Async key location returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.GetKeyLocationResponse> GetKeyLocationAsync(string deviceServerId, uint keyNumber) {
            CalraTec.GetKeyLocationRequest inValue = new CalraTec.GetKeyLocationRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.keyNumber = keyNumber;
            return ((CalraTec.ILNetworkConfigurationService)(this)).GetKeyLocationAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a door-open-and-take-key request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse CalraTec.ILNetworkConfigurationService.OpenKeyKeeperDoorAndTakeKey(CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest request) {
            return base.Channel.OpenKeyKeeperDoorAndTakeKey(request);
        }
        
        /// <summary>
        /// Sends both a RoomKeyInfo and a key number. RoomKeyInfo is the type GetKeyLocation
        /// returns, so a value from that call can be passed here with the same keyNumber. The
        /// method returns the KeyKeeperCommandResult from the reply.
        /// </summary>
        public CalraTec.KeyKeeperCommandResult OpenKeyKeeperDoorAndTakeKey(string deviceServerID, CalraTec.RoomKeyInfo keyInfo, uint keyNumber) {
            CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest inValue = new CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest();
            inValue.deviceServerID = deviceServerID;
            inValue.keyInfo = keyInfo;
            inValue.keyNumber = keyNumber;
            CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).OpenKeyKeeperDoorAndTakeKey(inValue);
            return retVal.OpenKeyKeeperDoorAndTakeKeyResult;
        }
        
        /// <summary>
        /// Async message-level door-and-key call from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse> CalraTec.ILNetworkConfigurationService.OpenKeyKeeperDoorAndTakeKeyAsync(CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest request) {
            return base.Channel.OpenKeyKeeperDoorAndTakeKeyAsync(request);
        }
        
        /// <summary>
        /// Async door-and-key call; the three arguments fill the request in the same order as the
        /// sync overload.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorAndTakeKeyResponse> OpenKeyKeeperDoorAndTakeKeyAsync(string deviceServerID, CalraTec.RoomKeyInfo keyInfo, uint keyNumber) {
            CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest inValue = new CalraTec.OpenKeyKeeperDoorAndTakeKeyRequest();
            inValue.deviceServerID = deviceServerID;
            inValue.keyInfo = keyInfo;
            inValue.keyNumber = keyNumber;
            return ((CalraTec.ILNetworkConfigurationService)(this)).OpenKeyKeeperDoorAndTakeKeyAsync(inValue);
        }
        
        /// <summary>
        /// Forwards a door-open request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.OpenKeyKeeperDoorResponse CalraTec.ILNetworkConfigurationService.OpenKeyKeeperDoor(CalraTec.OpenKeyKeeperDoorRequest request) {
            return base.Channel.OpenKeyKeeperDoor(request);
        }
        
        /// <summary>
        /// Opens a cabinet door chosen by device server, controller and cabinet ids. It returns the
        /// same KeyKeeperCommandResult type as the door-and-key call, without any key data.
        /// </summary>
        public CalraTec.KeyKeeperCommandResult OpenKeyKeeperDoor(string deviceServerId, string controllerID, string cabinetId) {
            CalraTec.OpenKeyKeeperDoorRequest inValue = new CalraTec.OpenKeyKeeperDoorRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.controllerID = controllerID;
            inValue.cabinetId = cabinetId;
            CalraTec.OpenKeyKeeperDoorResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).OpenKeyKeeperDoor(inValue);
            return retVal.OpenKeyKeeperDoorResult;
        }
        
        /// <summary>
        /// Async message-level door-open call from the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorResponse> CalraTec.ILNetworkConfigurationService.OpenKeyKeeperDoorAsync(CalraTec.OpenKeyKeeperDoorRequest request) {
            return base.Channel.OpenKeyKeeperDoorAsync(request);
        }
        
        /// <summary>
        /// Async door-open returning the full response task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.OpenKeyKeeperDoorResponse> OpenKeyKeeperDoorAsync(string deviceServerId, string controllerID, string cabinetId) {
            CalraTec.OpenKeyKeeperDoorRequest inValue = new CalraTec.OpenKeyKeeperDoorRequest();
            inValue.deviceServerId = deviceServerId;
            inValue.controllerID = controllerID;
            inValue.cabinetId = cabinetId;
            return ((CalraTec.ILNetworkConfigurationService)(this)).OpenKeyKeeperDoorAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the request message for this configuration load to the channel unchanged;
        /// anyone calling this member through the interface must build the request object
        /// themselves.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.LoadNUUOConfigurationResponse CalraTec.ILNetworkConfigurationService.LoadNUUOConfiguration(CalraTec.LoadNUUOConfigurationRequest request) {
            return base.Channel.LoadNUUOConfiguration(request);
        }
    }
}
