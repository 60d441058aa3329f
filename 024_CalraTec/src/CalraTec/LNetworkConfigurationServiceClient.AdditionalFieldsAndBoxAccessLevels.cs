/*
 * Sends additional-field, photo-order, box access level, access level and alco group operations of
 * ILNetworkConfigurationService through the WCF channel that ClientBase holds. Most operations get
 * four members: an explicit interface member that passes a request message to base.Channel, and
 * public sync and async methods that pack plain arguments into that request and reach the explicit
 * member by casting this to the interface. Synchronous methods either drop the response or return
 * one result property from it, while async methods return the whole response task. RemoveAlcoGroup
 * and RemoveAlcoGroupAsync skip the request object and hand the id straight to the channel.
 */
namespace CalraTec {
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        /// <summary>
        /// Packs the five arguments into a SetAdditionalDateTimeValueRequest and returns the
        /// channel's task unchanged, so the caller awaits a SetAdditionalDateTimeValueResponse
        /// rather than a bare completion. A null value is passed through as is; nothing here
        /// replaces it with a default date.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalDateTimeValueResponse> SetAdditionalDateTimeValueAsync(string ownerId, string fieldId, System.Nullable<System.DateTime> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            // The cast to the interface is what reaches the explicit request-level member, which
            // has no public name on the class; without it, only argument-taking overloads are in
            // scope and a call passing a request object would not compile.
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalDateTimeValueAsync(new CalraTec.SetAdditionalDateTimeValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Explicit interface member that fulfils ILNetworkConfigurationService by forwarding a
        /// ready-made request to base.Channel; EditorBrowsable Advanced keeps it out of default
        /// IntelliSense lists so callers see the argument-taking overload below. Most operations
        /// that follow repeat this pairing of a hidden request member and a visible argument
        /// member.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalIntValueResponse CalraTec.ILNetworkConfigurationService.SetAdditionalIntValue(CalraTec.SetAdditionalIntValueRequest request) {
            // base.Channel is the ClientBase proxy, so this line is the actual service round trip;
            // no member in this class catches anything, so a communication or fault exception
            // reaches the caller unchanged, and in WCF a communication failure can leave the
            // client faulted for later calls.
            return base.Channel.SetAdditionalIntValue(request);
        }
        
        /// <summary>
        /// Builds the request from plain arguments and discards the SetAdditionalIntValueResponse,
        /// so the only success signal is returning without an exception. A null value is sent as
        /// is, leaving its meaning to the service.
        /// </summary>
        public void SetAdditionalIntValue(string ownerId, string fieldId, System.Nullable<int> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalIntValue(new CalraTec.SetAdditionalIntValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }
        
        /// <summary>
        /// Async counterpart of the request-level Int member; it returns the channel's task
        /// directly without awaiting, so nothing runs on this client when the call completes.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalIntValueResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalIntValueAsync(CalraTec.SetAdditionalIntValueRequest request) {
            return base.Channel.SetAdditionalIntValueAsync(request);
        }
        
        /// <summary>
        /// Unlike the void synchronous overload, this returns a Task of the full response, so a
        /// caller that only cares about completion can await it and ignore the result object.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalIntValueResponse> SetAdditionalIntValueAsync(string ownerId, string fieldId, System.Nullable<int> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalIntValueAsync(new CalraTec.SetAdditionalIntValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level entry for setting a double field value, forwarding straight to the channel
        /// like the Int variant above.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalDoubleValueResponse CalraTec.ILNetworkConfigurationService.SetAdditionalDoubleValue(CalraTec.SetAdditionalDoubleValueRequest request) {
            return base.Channel.SetAdditionalDoubleValue(request);
        }
        
        /// <summary>
        /// Same shape as SetAdditionalIntValue except that the value is a nullable double; NaN or
        /// infinity are not screened in this method and reach the request exactly as passed.
        /// </summary>
        public void SetAdditionalDoubleValue(string ownerId, string fieldId, System.Nullable<double> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalDoubleValue(new CalraTec.SetAdditionalDoubleValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalDoubleValueResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalDoubleValueAsync(CalraTec.SetAdditionalDoubleValueRequest request) {
            return base.Channel.SetAdditionalDoubleValueAsync(request);
        }
        
        /// <summary>
        /// The five arguments map positionally onto the request constructor, so their order has to
        /// stay in step with SetAdditionalDoubleValueRequest whenever either signature changes.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalDoubleValueResponse> SetAdditionalDoubleValueAsync(string ownerId, string fieldId, System.Nullable<double> value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalDoubleValueAsync(new CalraTec.SetAdditionalDoubleValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level member for color values, which travel as a byte array instead of a
        /// nullable struct.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalColorValueResponse CalraTec.ILNetworkConfigurationService.SetAdditionalColorValue(CalraTec.SetAdditionalColorValueRequest request) {
            return base.Channel.SetAdditionalColorValue(request);
        }
        
        /// <summary>
        /// The byte array goes to the request constructor with no length or null check in this
        /// method, so producing whatever byte layout the service expects is up to the caller.
        /// </summary>
        public void SetAdditionalColorValue(string ownerId, string fieldId, byte[] value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalColorValue(new CalraTec.SetAdditionalColorValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalColorValueResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalColorValueAsync(CalraTec.SetAdditionalColorValueRequest request) {
            return base.Channel.SetAdditionalColorValueAsync(request);
        }
        
        /// <summary>
        /// Async color setter returning the full response task; the arguments are identical to the
        /// synchronous overload.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalColorValueResponse> SetAdditionalColorValueAsync(string ownerId, string fieldId, byte[] value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalColorValueAsync(new CalraTec.SetAdditionalColorValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level member for list-typed fields, whose value is a ListItem object rather than
        /// a primitive.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalListValueResponse CalraTec.ILNetworkConfigurationService.SetAdditionalListValue(CalraTec.SetAdditionalListValueRequest request) {
            return base.Channel.SetAdditionalListValue(request);
        }
        
        /// <summary>
        /// The ListItem is placed in the request as given; choosing which item to send, or sending
        /// null, is left to the caller.
        /// </summary>
        public void SetAdditionalListValue(string ownerId, string fieldId, ListItem value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalListValue(new CalraTec.SetAdditionalListValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalListValueResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalListValueAsync(CalraTec.SetAdditionalListValueRequest request) {
            return base.Channel.SetAdditionalListValueAsync(request);
        }
        
        /// <summary>
        /// Async list setter; like the other async setters it gives back the response task instead
        /// of discarding it.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalListValueResponse> SetAdditionalListValueAsync(string ownerId, string fieldId, ListItem value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalListValueAsync(new CalraTec.SetAdditionalListValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level member for string field values.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalStringValueResponse CalraTec.ILNetworkConfigurationService.SetAdditionalStringValue(CalraTec.SetAdditionalStringValueRequest request) {
            return base.Channel.SetAdditionalStringValue(request);
        }
        
        /// <summary>
        /// Null and an empty string are both forwarded unchanged, so any difference between them is
        /// decided by the service, not here.
        /// </summary>
        public void SetAdditionalStringValue(string ownerId, string fieldId, string value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalStringValue(new CalraTec.SetAdditionalStringValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalStringValueResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalStringValueAsync(CalraTec.SetAdditionalStringValueRequest request) {
            return base.Channel.SetAdditionalStringValueAsync(request);
        }
        
        /// <summary>
        /// Async string setter returning the full SetAdditionalStringValueResponse task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalStringValueResponse> SetAdditionalStringValueAsync(string ownerId, string fieldId, string value, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalStringValueAsync(new CalraTec.SetAdditionalStringValueRequest(ownerId, fieldId, value, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level member for the batch setter, which carries every typed group of field
        /// values for one owner in a single message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetAdditionalFieldsVlauesResponse CalraTec.ILNetworkConfigurationService.SetAdditionalFieldsVlaues(CalraTec.SetAdditionalFieldsVlauesRequest request) {
            return base.Channel.SetAdditionalFieldsVlaues(request);
        }
        
        /// <summary>
        /// Sends six typed arrays of values in one round trip instead of one call per field: for an
        /// owner with three date values and two string values, arrays of length three and two
        /// replace five single-value calls with one. The single partOfCreateOperation flag and
        /// savedFieldContext apply to the whole batch.
        /// </summary>
        public void SetAdditionalFieldsVlaues(string ownerId, AddDateTimeInfo[] addDateTimeInfos, AddDoubleInfo[] addDoubleInfo, AddIntInfo[] addIntInfos, AddStringInfo[] addStringInfos, AddColorInfo[] addColorInfo, AddListInfo[] addListInfo, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalFieldsVlaues(new CalraTec.SetAdditionalFieldsVlauesRequest(ownerId, addDateTimeInfos, addDoubleInfo, addIntInfos, addStringInfos, addColorInfo, addListInfo, partOfCreateOperation, savedFieldContext));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SetAdditionalFieldsVlauesResponse> CalraTec.ILNetworkConfigurationService.SetAdditionalFieldsVlauesAsync(CalraTec.SetAdditionalFieldsVlauesRequest request) {
            return base.Channel.SetAdditionalFieldsVlauesAsync(request);
        }
        
        /// <summary>
        /// Async form of the batch setter, returning the response task without unwrapping it.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SetAdditionalFieldsVlauesResponse> SetAdditionalFieldsVlauesAsync(string ownerId, AddDateTimeInfo[] addDateTimeInfos, AddDoubleInfo[] addDoubleInfo, AddIntInfo[] addIntInfos, AddStringInfo[] addStringInfos, AddColorInfo[] addColorInfo, AddListInfo[] addListInfo, bool partOfCreateOperation, CalraTec.SavedFieldContext savedFieldContext) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SetAdditionalFieldsVlauesAsync(new CalraTec.SetAdditionalFieldsVlauesRequest(ownerId, addDateTimeInfos, addDoubleInfo, addIntInfos, addStringInfos, addColorInfo, addListInfo, partOfCreateOperation, savedFieldContext));
        }

        /// <summary>
        /// Request-level member for creating a field definition from an AdditionalFieldBase.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddFieldResponse CalraTec.ILNetworkConfigurationService.AddField(CalraTec.AddFieldRequest request) {
            return base.Channel.AddField(request);
        }
        
        /// <summary>
        /// Reads AddFieldResult off the response and returns only that string, so the synchronous
        /// caller never sees the response object; the async overload below returns the full
        /// response instead.
        /// </summary>
        public string AddField(AdditionalFieldBase field) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddField(new CalraTec.AddFieldRequest(field)).AddFieldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddFieldResponse> CalraTec.ILNetworkConfigurationService.AddFieldAsync(CalraTec.AddFieldRequest request) {
            return base.Channel.AddFieldAsync(request);
        }
        
        /// <summary>
        /// Returns a Task of AddFieldResponse, so callers read the string themselves after
        /// awaiting, e.g. (await client.AddFieldAsync(field)).AddFieldResult.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddFieldResponse> AddFieldAsync(AdditionalFieldBase field) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddFieldAsync(new CalraTec.AddFieldRequest(field));
        }

        /// <summary>
        /// Request-level member for saving a field definition; unlike AddField, no property of its
        /// response is read by the public overload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveFieldResponse CalraTec.ILNetworkConfigurationService.SaveField(CalraTec.SaveFieldRequest request) {
            return base.Channel.SaveField(request);
        }
        
        /// <summary>
        /// Discards the SaveFieldResponse, so success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public void SaveField(AdditionalFieldBase field) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SaveField(new CalraTec.SaveFieldRequest(field));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveFieldResponse> CalraTec.ILNetworkConfigurationService.SaveFieldAsync(CalraTec.SaveFieldRequest request) {
            return base.Channel.SaveFieldAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SaveFieldResponse> SaveFieldAsync(AdditionalFieldBase field) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveFieldAsync(new CalraTec.SaveFieldRequest(field));
        }

        /// <summary>
        /// Request-level member for deleting several fields in one message.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.DeleteFieldsResponse CalraTec.ILNetworkConfigurationService.DeleteFields(CalraTec.DeleteFieldsRequest request) {
            return base.Channel.DeleteFields(request);
        }
        
        /// <summary>
        /// The ids array is sent whole in one request; an empty or null array, or duplicate ids,
        /// are not filtered in this method.
        /// </summary>
        public void DeleteFields(string[] ids) {
            ((CalraTec.ILNetworkConfigurationService)(this)).DeleteFields(new CalraTec.DeleteFieldsRequest(ids));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.DeleteFieldsResponse> CalraTec.ILNetworkConfigurationService.DeleteFieldsAsync(CalraTec.DeleteFieldsRequest request) {
            return base.Channel.DeleteFieldsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.DeleteFieldsResponse> DeleteFieldsAsync(string[] ids) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).DeleteFieldsAsync(new CalraTec.DeleteFieldsRequest(ids));
        }

        /// <summary>
        /// Request-level member for creating a photo order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddPhotoOrderResponse CalraTec.ILNetworkConfigurationService.AddPhotoOrder(CalraTec.AddPhotoOrderRequest request) {
            return base.Channel.AddPhotoOrder(request);
        }
        
        /// <summary>
        /// Like AddField, the synchronous path takes AddPhotoOrderResult out of the response and
        /// returns just that string.
        /// </summary>
        public string AddPhotoOrder(CalraTec.PhotoOrder photoOrder) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddPhotoOrder(new CalraTec.AddPhotoOrderRequest(photoOrder)).AddPhotoOrderResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddPhotoOrderResponse> CalraTec.ILNetworkConfigurationService.AddPhotoOrderAsync(CalraTec.AddPhotoOrderRequest request) {
            return base.Channel.AddPhotoOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddPhotoOrderResponse> AddPhotoOrderAsync(CalraTec.PhotoOrder photoOrder) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddPhotoOrderAsync(new CalraTec.AddPhotoOrderRequest(photoOrder));
        }

        /// <summary>
        /// Request-level member for saving an existing photo order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SavePhotoOrderResponse CalraTec.ILNetworkConfigurationService.SavePhotoOrder(CalraTec.SavePhotoOrderRequest request) {
            return base.Channel.SavePhotoOrder(request);
        }
        
        /// <summary>
        /// Sends the whole PhotoOrder and drops the response.
        /// </summary>
        public void SavePhotoOrder(CalraTec.PhotoOrder photoOrder) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SavePhotoOrder(new CalraTec.SavePhotoOrderRequest(photoOrder));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SavePhotoOrderResponse> CalraTec.ILNetworkConfigurationService.SavePhotoOrderAsync(CalraTec.SavePhotoOrderRequest request) {
            return base.Channel.SavePhotoOrderAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SavePhotoOrderResponse> SavePhotoOrderAsync(CalraTec.PhotoOrder photoOrder) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SavePhotoOrderAsync(new CalraTec.SavePhotoOrderRequest(photoOrder));
        }

        /// <summary>
        /// Request-level member for deleting photo fields by id.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.DeletePhotoFieldsResponse CalraTec.ILNetworkConfigurationService.DeletePhotoFields(CalraTec.DeletePhotoFieldsRequest request) {
            return base.Channel.DeletePhotoFields(request);
        }
        
        /// <summary>
        /// Batch delete by id array, forwarded without any local check, in the same way as
        /// DeleteFields.
        /// </summary>
        public void DeletePhotoFields(string[] ids) {
            ((CalraTec.ILNetworkConfigurationService)(this)).DeletePhotoFields(new CalraTec.DeletePhotoFieldsRequest(ids));
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.DeletePhotoFieldsResponse> CalraTec.ILNetworkConfigurationService.DeletePhotoFieldsAsync(CalraTec.DeletePhotoFieldsRequest request) {
            return base.Channel.DeletePhotoFieldsAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.DeletePhotoFieldsResponse> DeletePhotoFieldsAsync(string[] ids) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).DeletePhotoFieldsAsync(new CalraTec.DeletePhotoFieldsRequest(ids));
        }

        /// <summary>
        /// Request-level member that saves every change to the elements of one box access level
        /// together.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsBoxAccessElementsResponse CalraTec.ILNetworkConfigurationService.SaveAcsBoxAccessElements(CalraTec.SaveAcsBoxAccessElementsRequest request) {
            return base.Channel.SaveAcsBoxAccessElements(request);
        }
        
        /// <summary>
        /// Combines deletions by id, edits and additions for the level boxAccessLevelId into one
        /// request, so a caller that removed two elements, changed one and added three sends arrays
        /// of length two, one and three in a single round trip. The return value is
        /// SaveAcsBoxAccessElementsResult, a type holding three arrays of
        /// AcsBoxAccessLevelElementSlimInfo; this code does not fix which array matches which group
        /// of changes.
        /// </summary>
        public CalraTec.TupleOfArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoArrayOfAcsBoxAccessLevelElementSlimInfoZNgA9GgH SaveAcsBoxAccessElements(string boxAccessLevelId, string[] deletedElements, CalraTec.AcsBoxAccessLevelElementSlimInfo[] editedElements, CalraTec.AcsBoxAccessElementSaveInfo[] addedElements) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsBoxAccessElements(new CalraTec.SaveAcsBoxAccessElementsRequest(boxAccessLevelId, deletedElements, editedElements, addedElements)).SaveAcsBoxAccessElementsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessElementsResponse> CalraTec.ILNetworkConfigurationService.SaveAcsBoxAccessElementsAsync(CalraTec.SaveAcsBoxAccessElementsRequest request) {
            return base.Channel.SaveAcsBoxAccessElementsAsync(request);
        }
        
        /// <summary>
        /// Async form of the combined element save; callers read SaveAcsBoxAccessElementsResult
        /// from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessElementsResponse> SaveAcsBoxAccessElementsAsync(string boxAccessLevelId, string[] deletedElements, CalraTec.AcsBoxAccessLevelElementSlimInfo[] editedElements, CalraTec.AcsBoxAccessElementSaveInfo[] addedElements) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsBoxAccessElementsAsync(new CalraTec.SaveAcsBoxAccessElementsRequest(boxAccessLevelId, deletedElements, editedElements, addedElements));
        }

        /// <summary>
        /// Request-level member for creating a box access level.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsBoxAccessLevelResponse CalraTec.ILNetworkConfigurationService.AddAcsBoxAccessLevel(CalraTec.AddAcsBoxAccessLevelRequest request) {
            return base.Channel.AddAcsBoxAccessLevel(request);
        }
        
        /// <summary>
        /// Sends the save data together with the tag ids and returns the AcsBoxAccessLevelSlimInfo
        /// taken from AddAcsBoxAccessLevelResult.
        /// </summary>
        public CalraTec.AcsBoxAccessLevelSlimInfo AddAcsBoxAccessLevel(CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsBoxAccessLevel(new CalraTec.AddAcsBoxAccessLevelRequest(data, tagIDs)).AddAcsBoxAccessLevelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsBoxAccessLevelResponse> CalraTec.ILNetworkConfigurationService.AddAcsBoxAccessLevelAsync(CalraTec.AddAcsBoxAccessLevelRequest request) {
            return base.Channel.AddAcsBoxAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddAcsBoxAccessLevelResponse> AddAcsBoxAccessLevelAsync(CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsBoxAccessLevelAsync(new CalraTec.AddAcsBoxAccessLevelRequest(data, tagIDs));
        }

        /// <summary>
        /// Request-level member for updating an existing box access level.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsBoxAccessLevelResponse CalraTec.ILNetworkConfigurationService.SaveAcsBoxAccessLevel(CalraTec.SaveAcsBoxAccessLevelRequest request) {
            return base.Channel.SaveAcsBoxAccessLevel(request);
        }
        
        /// <summary>
        /// Unlike the add overload it takes the id of the level to update and returns nothing;
        /// tagIDs travels alongside data in the same request.
        /// </summary>
        public void SaveAcsBoxAccessLevel(string id, CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsBoxAccessLevel(new CalraTec.SaveAcsBoxAccessLevelRequest(id, data, tagIDs));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessLevelResponse> CalraTec.ILNetworkConfigurationService.SaveAcsBoxAccessLevelAsync(CalraTec.SaveAcsBoxAccessLevelRequest request) {
            return base.Channel.SaveAcsBoxAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.SaveAcsBoxAccessLevelResponse> SaveAcsBoxAccessLevelAsync(string id, CalraTec.AcsBoxAccessLevelSaveData data, string[] tagIDs) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsBoxAccessLevelAsync(new CalraTec.SaveAcsBoxAccessLevelRequest(id, data, tagIDs));
        }

        /// <summary>
        /// Request-level member for removing a box access level.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveAcsBoxAccessLevelResponse CalraTec.ILNetworkConfigurationService.RemoveAcsBoxAccessLevel(CalraTec.RemoveAcsBoxAccessLevelRequest request) {
            return base.Channel.RemoveAcsBoxAccessLevel(request);
        }
        
        /// <summary>
        /// The access element ids ride in the same request as the level id, so no separate element
        /// call is made from this method.
        /// </summary>
        public void RemoveAcsBoxAccessLevel(string id, string[] accessElementIds) {
            ((CalraTec.ILNetworkConfigurationService)(this)).RemoveAcsBoxAccessLevel(new CalraTec.RemoveAcsBoxAccessLevelRequest(id, accessElementIds));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveAcsBoxAccessLevelResponse> CalraTec.ILNetworkConfigurationService.RemoveAcsBoxAccessLevelAsync(CalraTec.RemoveAcsBoxAccessLevelRequest request) {
            return base.Channel.RemoveAcsBoxAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.RemoveAcsBoxAccessLevelResponse> RemoveAcsBoxAccessLevelAsync(string id, string[] accessElementIds) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveAcsBoxAccessLevelAsync(new CalraTec.RemoveAcsBoxAccessLevelRequest(id, accessElementIds));
        }

        /// <summary>
        /// Request-level member for creating an access level.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsAccessLevelResponse CalraTec.ILNetworkConfigurationService.AddAcsAccessLevel(CalraTec.AddAcsAccessLevelRequest request) {
            return base.Channel.AddAcsAccessLevel(request);
        }
        
        /// <summary>
        /// Mirrors AddAcsBoxAccessLevel with the non-box types: save data plus tag ids go in, and
        /// the AcsAccessLevelSlimInfo from AddAcsAccessLevelResult comes out.
        /// </summary>
        public CalraTec.AcsAccessLevelSlimInfo AddAcsAccessLevel(CalraTec.AcsAccessLevelSaveData data, string[] tagIDs) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsAccessLevel(new CalraTec.AddAcsAccessLevelRequest(data, tagIDs)).AddAcsAccessLevelResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsAccessLevelResponse> CalraTec.ILNetworkConfigurationService.AddAcsAccessLevelAsync(CalraTec.AddAcsAccessLevelRequest request) {
            return base.Channel.AddAcsAccessLevelAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddAcsAccessLevelResponse> AddAcsAccessLevelAsync(CalraTec.AcsAccessLevelSaveData data, string[] tagIDs) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsAccessLevelAsync(new CalraTec.AddAcsAccessLevelRequest(data, tagIDs));
        }

        /// <summary>
        /// Calls the channel directly with the raw id, because this interface operation takes a
        /// string rather than a request message, so there is no hidden request-level member to
        /// route through.
        /// </summary>
        public void RemoveAlcoGroup(string id) {
            base.Channel.RemoveAlcoGroup(id);
        }
        
        /// <summary>
        /// Returns a plain Task with no response object, so awaiting it only signals completion or
        /// rethrows a failure.
        /// </summary>
        public System.Threading.Tasks.Task RemoveAlcoGroupAsync(string id) {
            return base.Channel.RemoveAlcoGroupAsync(id);
        }
        
        /// <summary>
        /// Request-level member for creating an alco group.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAlcoGroupResponse CalraTec.ILNetworkConfigurationService.AddAlcoGroup(CalraTec.AddAlcoGroupRequest request) {
            return base.Channel.AddAlcoGroup(request);
        }
        
        /// <summary>
        /// Returns the AcsAlcoGroupSlimInfo held in AddAlcoGroupResult; the async overload returns
        /// the whole response instead.
        /// </summary>
        public CalraTec.AcsAlcoGroupSlimInfo AddAlcoGroup(CalraTec.AcsAlcoGroupSaveData data) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAlcoGroup(new CalraTec.AddAlcoGroupRequest(data)).AddAlcoGroupResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAlcoGroupResponse> CalraTec.ILNetworkConfigurationService.AddAlcoGroupAsync(CalraTec.AddAlcoGroupRequest request) {
            return base.Channel.AddAlcoGroupAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AddAlcoGroupResponse> AddAlcoGroupAsync(CalraTec.AcsAlcoGroupSaveData data) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAlcoGroupAsync(new CalraTec.AddAlcoGroupRequest(data));
        }

        /// <summary>
        /// Request-level member for changing alco group priorities.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AlcoGroupChangePriorityResponse CalraTec.ILNetworkConfigurationService.AlcoGroupChangePriority(CalraTec.AlcoGroupChangePriorityRequest request) {
            return base.Channel.AlcoGroupChangePriority(request);
        }
        
        /// <summary>
        /// The ids array is forwarded in the order given, without sorting or removing duplicates,
        /// so the caller decides the sequence the service receives; passing {b, a} sends b first.
        /// </summary>
        public void AlcoGroupChangePriority(string[] ids) {
            ((CalraTec.ILNetworkConfigurationService)(this)).AlcoGroupChangePriority(new CalraTec.AlcoGroupChangePriorityRequest(ids));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AlcoGroupChangePriorityResponse> CalraTec.ILNetworkConfigurationService.AlcoGroupChangePriorityAsync(CalraTec.AlcoGroupChangePriorityRequest request) {
            return base.Channel.AlcoGroupChangePriorityAsync(request);
        }
        
        public System.Threading.Tasks.Task<CalraTec.AlcoGroupChangePriorityResponse> AlcoGroupChangePriorityAsync(string[] ids) {
            return ((CalraTec.ILNetworkConfigurationService)(this)).AlcoGroupChangePriorityAsync(new CalraTec.AlcoGroupChangePriorityRequest(ids));
        }

        /// <summary>
        /// Request-level member for updating an existing alco group.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAlcoGroupResponse CalraTec.ILNetworkConfigurationService.SaveAlcoGroup(CalraTec.SaveAlcoGroupRequest request) {
            return base.Channel.SaveAlcoGroup(request);
        }
        
        /// <summary>
        /// Pairs the group id with its save data in one request and drops the response, so
        /// returning without an exception is the only success signal.
        /// </summary>
        public void SaveAlcoGroup(string id, CalraTec.AcsAlcoGroupSaveData data) {
            ((CalraTec.ILNetworkConfigurationService)(this)).SaveAlcoGroup(new CalraTec.SaveAlcoGroupRequest(id, data));
        }
    }
}
