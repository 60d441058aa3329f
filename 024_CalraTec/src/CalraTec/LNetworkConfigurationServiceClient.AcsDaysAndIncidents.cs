/*
 * Client-side proxy operations for a remote configuration service: access-control multi-day and
 * weekly schedules, custom days, work days with a transfer date, employee positions, incident
 * templates, incidents, dictionary elements and employee-to-organization assignments. Most
 * operations come in pairs. An explicit interface implementation hands a request message to
 * base.Channel, and a public overload builds that message from plain parameters and calls back
 * through the interface. Synchronous overloads either unwrap the response's result field or return
 * void, while asynchronous overloads return a Task of the whole response message. The three
 * removals that take only an id string call the channel directly, and no argument is checked on
 * this side before it is sent.
 */
namespace CalraTec {
    using System;
    
    
    public partial class LNetworkConfigurationServiceClient : System.ServiceModel.ClientBase<CalraTec.ILNetworkConfigurationService>, CalraTec.ILNetworkConfigurationService {
        /// <summary>
        /// Explicit implementation of the service contract. It can only be reached through an
        /// ILNetworkConfigurationService reference, and the EditorBrowsable Advanced attribute
        /// hides it from default IntelliSense listings, so callers normally use the parameter
        /// overload below. It passes the request message unchanged to base.Channel, the contract
        /// proxy that ClientBase supplies, and returns the response message the channel produces.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsMultiDayScheduleResponse CalraTec.ILNetworkConfigurationService.AddAcsMultiDaySchedule(CalraTec.AddAcsMultiDayScheduleRequest request) {
            // Nothing here catches exceptions, so a communication failure or service fault raised
            // by the channel call reaches the caller of either overload unchanged.
            return base.Channel.AddAcsMultiDaySchedule(request);
        }
        
        /// <summary>
        /// Builds an AddAcsMultiDayScheduleRequest from the three arguments and returns the
        /// AcsMultiDaySchedule held in the response. Arguments go into the request exactly as
        /// given: a null name, comment or dayIntervals is not rejected here, and the request stores
        /// the caller's array reference rather than a new array.
        /// </summary>
        public CalraTec.AcsMultiDaySchedule AddAcsMultiDaySchedule(string name, string comment, CalraTec.RGDayIntervals[] dayIntervals) {
            CalraTec.AddAcsMultiDayScheduleRequest inValue = new CalraTec.AddAcsMultiDayScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            // The cast to the interface is required because the request-taking overload is an
            // explicit implementation. Without the cast, lookup on this finds only the public
            // parameter overloads, none of which accepts a request object, and the call would not
            // compile.
            CalraTec.AddAcsMultiDayScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsMultiDaySchedule(inValue);
            // Unwraps the single result field so callers get the schedule object itself rather
            // than the response message that carries it.
            return retVal.AddAcsMultiDayScheduleResult;
        }
        
        /// <summary>
        /// Async twin of the explicit method above: it returns the channel's task directly, without
        /// awaiting it, so this class adds no continuation of its own.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsMultiDayScheduleResponse> CalraTec.ILNetworkConfigurationService.AddAcsMultiDayScheduleAsync(CalraTec.AddAcsMultiDayScheduleRequest request) {
            return base.Channel.AddAcsMultiDayScheduleAsync(request);
        }
        
        /// <summary>
        /// Unlike the synchronous overload, the returned task completes with the whole
        /// AddAcsMultiDayScheduleResponse, so awaiting code must read AddAcsMultiDayScheduleResult
        /// itself to get the created schedule.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddAcsMultiDayScheduleResponse> AddAcsMultiDayScheduleAsync(string name, string comment, CalraTec.RGDayIntervals[] dayIntervals) {
            CalraTec.AddAcsMultiDayScheduleRequest inValue = new CalraTec.AddAcsMultiDayScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            // Goes through the explicit async implementation for the same reason as the
            // synchronous path: only the interface view exposes the request-taking method.
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsMultiDayScheduleAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the save request to the channel. The public overload below returns void, so its
        /// callers learn of success only by the call returning without an exception.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsMultiDayScheduleResponse CalraTec.ILNetworkConfigurationService.SaveAcsMultiDaySchedule(CalraTec.SaveAcsMultiDayScheduleRequest request) {
            return base.Channel.SaveAcsMultiDaySchedule(request);
        }
        
        /// <summary>
        /// Sends id together with name, comment and dayIntervals in one
        /// SaveAcsMultiDayScheduleRequest, so the schedule to change is identified only by the id
        /// string. Compared with AddAcsMultiDaySchedule, the only extra field is id, and no object
        /// is returned.
        /// </summary>
        public void SaveAcsMultiDaySchedule(string id, string name, string comment, CalraTec.RGDayIntervals[] dayIntervals) {
            CalraTec.SaveAcsMultiDayScheduleRequest inValue = new CalraTec.SaveAcsMultiDayScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            CalraTec.SaveAcsMultiDayScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsMultiDaySchedule(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsMultiDayScheduleResponse> CalraTec.ILNetworkConfigurationService.SaveAcsMultiDayScheduleAsync(CalraTec.SaveAcsMultiDayScheduleRequest request) {
            return base.Channel.SaveAcsMultiDayScheduleAsync(request);
        }
        
        /// <summary>
        /// Async form of the save. The task yields the SaveAcsMultiDayScheduleResponse message
        /// rather than completing with no value, although the synchronous overload exposes nothing
        /// from that message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveAcsMultiDayScheduleResponse> SaveAcsMultiDayScheduleAsync(string id, string name, string comment, CalraTec.RGDayIntervals[] dayIntervals) {
            CalraTec.SaveAcsMultiDayScheduleRequest inValue = new CalraTec.SaveAcsMultiDayScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.dayIntervals = dayIntervals;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsMultiDayScheduleAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation for adding a week schedule. It passes the request straight to
        /// the channel, like the multi-day variant.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsWeekScheduleResponse CalraTec.ILNetworkConfigurationService.AddAcsWeekSchedule(CalraTec.AddAcsWeekScheduleRequest request) {
            return base.Channel.AddAcsWeekSchedule(request);
        }
        
        /// <summary>
        /// Same shape as AddAcsMultiDaySchedule, but the payload is an array of AcsWeekSlim entries
        /// and the result is an AcsWeekScheduleFull. The element type sent and the type returned
        /// are therefore different classes, and callers should not expect the same objects back.
        /// </summary>
        public CalraTec.AcsWeekScheduleFull AddAcsWeekSchedule(string name, string comment, CalraTec.AcsWeekSlim[] weeks) {
            CalraTec.AddAcsWeekScheduleRequest inValue = new CalraTec.AddAcsWeekScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.weeks = weeks;
            // The explicit implementation is invoked through the interface cast, and its response
            // is unwrapped on the next line.
            CalraTec.AddAcsWeekScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsWeekSchedule(inValue);
            return retVal.AddAcsWeekScheduleResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsWeekScheduleResponse> CalraTec.ILNetworkConfigurationService.AddAcsWeekScheduleAsync(CalraTec.AddAcsWeekScheduleRequest request) {
            return base.Channel.AddAcsWeekScheduleAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the full AddAcsWeekScheduleResponse, so the created
        /// AcsWeekScheduleFull has to be read from AddAcsWeekScheduleResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddAcsWeekScheduleResponse> AddAcsWeekScheduleAsync(string name, string comment, CalraTec.AcsWeekSlim[] weeks) {
            CalraTec.AddAcsWeekScheduleRequest inValue = new CalraTec.AddAcsWeekScheduleRequest();
            inValue.name = name;
            inValue.comment = comment;
            inValue.weeks = weeks;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsWeekScheduleAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsWeekScheduleResponse CalraTec.ILNetworkConfigurationService.SaveAcsWeekSchedule(CalraTec.SaveAcsWeekScheduleRequest request) {
            return base.Channel.SaveAcsWeekSchedule(request);
        }
        
        /// <summary>
        /// Sends id, name, comment and the weeks array in one SaveAcsWeekScheduleRequest. The weeks
        /// array reference is stored as given, with no null or length check, and the method returns
        /// nothing.
        /// </summary>
        public void SaveAcsWeekSchedule(string id, string name, string comment, CalraTec.AcsWeekSlim[] weeks) {
            CalraTec.SaveAcsWeekScheduleRequest inValue = new CalraTec.SaveAcsWeekScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.weeks = weeks;
            CalraTec.SaveAcsWeekScheduleResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsWeekSchedule(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsWeekScheduleResponse> CalraTec.ILNetworkConfigurationService.SaveAcsWeekScheduleAsync(CalraTec.SaveAcsWeekScheduleRequest request) {
            return base.Channel.SaveAcsWeekScheduleAsync(request);
        }
        
        /// <summary>
        /// Async save of a week schedule. Its parameter list matches the synchronous overload, and
        /// the task completes with the SaveAcsWeekScheduleResponse message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveAcsWeekScheduleResponse> SaveAcsWeekScheduleAsync(string id, string name, string comment, CalraTec.AcsWeekSlim[] weeks) {
            CalraTec.SaveAcsWeekScheduleRequest inValue = new CalraTec.SaveAcsWeekScheduleRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.comment = comment;
            inValue.weeks = weeks;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsWeekScheduleAsync(inValue);
        }
        
        /// <summary>
        /// Removal by id has no request wrapper. The contract method takes the string directly, so
        /// this public method is itself the interface implementation and calls base.Channel without
        /// building a message. A null or unknown id is sent as it is, and any rejection comes back
        /// from the service as an exception.
        /// </summary>
        public void RemoveAcsDay(string id) {
            base.Channel.RemoveAcsDay(id);
        }
        
        /// <summary>
        /// Returns the channel's non-generic Task, which carries no value. Await it to observe
        /// completion or failure of the removal.
        /// </summary>
        public System.Threading.Tasks.Task RemoveAcsDayAsync(string id) {
            return base.Channel.RemoveAcsDayAsync(id);
        }
        
        /// <summary>
        /// Explicit implementation that passes AddAcsCustomDayRequest to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsCustomDayResponse CalraTec.ILNetworkConfigurationService.AddAcsCustomDay(CalraTec.AddAcsCustomDayRequest request) {
            return base.Channel.AddAcsCustomDay(request);
        }
        
        /// <summary>
        /// Builds the request from name, date and dayType and returns the AcsCustomDay from
        /// AddAcsCustomDayResult. The date is stored with whatever DateTimeKind the caller set,
        /// since nothing here converts it to UTC or local time.
        /// </summary>
        public CalraTec.AcsCustomDay AddAcsCustomDay(string name, System.DateTime date, CalraTec.AcsCustomizableDayType dayType) {
            CalraTec.AddAcsCustomDayRequest inValue = new CalraTec.AddAcsCustomDayRequest();
            inValue.name = name;
            inValue.date = date;
            inValue.dayType = dayType;
            CalraTec.AddAcsCustomDayResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsCustomDay(inValue);
            return retVal.AddAcsCustomDayResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsCustomDayResponse> CalraTec.ILNetworkConfigurationService.AddAcsCustomDayAsync(CalraTec.AddAcsCustomDayRequest request) {
            return base.Channel.AddAcsCustomDayAsync(request);
        }
        
        /// <summary>
        /// The task completes with the AddAcsCustomDayResponse message, not the AcsCustomDay.
        /// Awaiting code reads AddAcsCustomDayResult for the created day.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddAcsCustomDayResponse> AddAcsCustomDayAsync(string name, System.DateTime date, CalraTec.AcsCustomizableDayType dayType) {
            CalraTec.AddAcsCustomDayRequest inValue = new CalraTec.AddAcsCustomDayRequest();
            inValue.name = name;
            inValue.date = date;
            inValue.dayType = dayType;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsCustomDayAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsCustomDayResponse CalraTec.ILNetworkConfigurationService.SaveAcsCustomDay(CalraTec.SaveAcsCustomDayRequest request) {
            return base.Channel.SaveAcsCustomDay(request);
        }
        
        /// <summary>
        /// Sends id with name, date and dayType in one SaveAcsCustomDayRequest. The dayType enum
        /// value is copied as is, so an undefined numeric value cast to AcsCustomizableDayType is
        /// not caught here.
        /// </summary>
        public void SaveAcsCustomDay(string id, string name, System.DateTime date, CalraTec.AcsCustomizableDayType dayType) {
            CalraTec.SaveAcsCustomDayRequest inValue = new CalraTec.SaveAcsCustomDayRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.date = date;
            inValue.dayType = dayType;
            CalraTec.SaveAcsCustomDayResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsCustomDay(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsCustomDayResponse> CalraTec.ILNetworkConfigurationService.SaveAcsCustomDayAsync(CalraTec.SaveAcsCustomDayRequest request) {
            return base.Channel.SaveAcsCustomDayAsync(request);
        }
        
        /// <summary>
        /// Async save of a custom day. It fills the same four request fields as the synchronous
        /// overload and returns the channel's task for the full response message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveAcsCustomDayResponse> SaveAcsCustomDayAsync(string id, string name, System.DateTime date, CalraTec.AcsCustomizableDayType dayType) {
            CalraTec.SaveAcsCustomDayRequest inValue = new CalraTec.SaveAcsCustomDayRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.date = date;
            inValue.dayType = dayType;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsCustomDayAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation for the work-day-with-transfer add operation. It forwards the
        /// request to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddAcsWorkDayWithTransferResponse CalraTec.ILNetworkConfigurationService.AddAcsWorkDayWithTransfer(CalraTec.AddAcsWorkDayWithTransferRequest request) {
            return base.Channel.AddAcsWorkDayWithTransfer(request);
        }
        
        /// <summary>
        /// Takes two dates, date and transferedDate, and sends both unchanged in the request.
        /// Nothing here checks their order, whether they are equal, or whether their DateTimeKind
        /// values match, so any pair the caller builds reaches the service as given. The created
        /// AcsWorkDayWithTransfer comes back through AddAcsWorkDayWithTransferResult.
        /// </summary>
        public CalraTec.AcsWorkDayWithTransfer AddAcsWorkDayWithTransfer(string name, System.DateTime date, System.DateTime transferedDate) {
            CalraTec.AddAcsWorkDayWithTransferRequest inValue = new CalraTec.AddAcsWorkDayWithTransferRequest();
            inValue.name = name;
            inValue.date = date;
            inValue.transferedDate = transferedDate;
            CalraTec.AddAcsWorkDayWithTransferResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsWorkDayWithTransfer(inValue);
            return retVal.AddAcsWorkDayWithTransferResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddAcsWorkDayWithTransferResponse> CalraTec.ILNetworkConfigurationService.AddAcsWorkDayWithTransferAsync(CalraTec.AddAcsWorkDayWithTransferRequest request) {
            return base.Channel.AddAcsWorkDayWithTransferAsync(request);
        }
        
        /// <summary>
        /// Async add. The task yields the AddAcsWorkDayWithTransferResponse message, so the created
        /// entry must be taken from its result field after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddAcsWorkDayWithTransferResponse> AddAcsWorkDayWithTransferAsync(string name, System.DateTime date, System.DateTime transferedDate) {
            CalraTec.AddAcsWorkDayWithTransferRequest inValue = new CalraTec.AddAcsWorkDayWithTransferRequest();
            inValue.name = name;
            inValue.date = date;
            inValue.transferedDate = transferedDate;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddAcsWorkDayWithTransferAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveAcsWorkDayWithTransferResponse CalraTec.ILNetworkConfigurationService.SaveAcsWorkDayWithTransfer(CalraTec.SaveAcsWorkDayWithTransferRequest request) {
            return base.Channel.SaveAcsWorkDayWithTransfer(request);
        }
        
        /// <summary>
        /// Sends id, name, date and transferedDate in one SaveAcsWorkDayWithTransferRequest and
        /// returns nothing. As in the add method, both dates pass through without validation or
        /// conversion.
        /// </summary>
        public void SaveAcsWorkDayWithTransfer(string id, string name, System.DateTime date, System.DateTime transferedDate) {
            CalraTec.SaveAcsWorkDayWithTransferRequest inValue = new CalraTec.SaveAcsWorkDayWithTransferRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.date = date;
            inValue.transferedDate = transferedDate;
            CalraTec.SaveAcsWorkDayWithTransferResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsWorkDayWithTransfer(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveAcsWorkDayWithTransferResponse> CalraTec.ILNetworkConfigurationService.SaveAcsWorkDayWithTransferAsync(CalraTec.SaveAcsWorkDayWithTransferRequest request) {
            return base.Channel.SaveAcsWorkDayWithTransferAsync(request);
        }
        
        /// <summary>
        /// Async save. It builds the same four-field request and returns the channel's task for the
        /// response message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveAcsWorkDayWithTransferResponse> SaveAcsWorkDayWithTransferAsync(string id, string name, System.DateTime date, System.DateTime transferedDate) {
            CalraTec.SaveAcsWorkDayWithTransferRequest inValue = new CalraTec.SaveAcsWorkDayWithTransferRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.date = date;
            inValue.transferedDate = transferedDate;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveAcsWorkDayWithTransferAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation for adding an employee position. It forwards the request message
        /// to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddEmployeePositionResponse CalraTec.ILNetworkConfigurationService.AddEmployeePosition(CalraTec.AddEmployeePositionRequest request) {
            return base.Channel.AddEmployeePosition(request);
        }
        
        /// <summary>
        /// Sends name, description and code and returns the LEmployeePositionInfo from
        /// AddEmployeePositionResult. The return type is written without the CalraTec prefix but
        /// resolves inside the enclosing namespace. No empty-string or uniqueness check on code
        /// happens on this side.
        /// </summary>
        public LEmployeePositionInfo AddEmployeePosition(string name, string description, string code) {
            CalraTec.AddEmployeePositionRequest inValue = new CalraTec.AddEmployeePositionRequest();
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            CalraTec.AddEmployeePositionResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeePosition(inValue);
            return retVal.AddEmployeePositionResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddEmployeePositionResponse> CalraTec.ILNetworkConfigurationService.AddEmployeePositionAsync(CalraTec.AddEmployeePositionRequest request) {
            return base.Channel.AddEmployeePositionAsync(request);
        }
        
        /// <summary>
        /// Async add of an employee position. The task completes with the
        /// AddEmployeePositionResponse, whose AddEmployeePositionResult holds the position info.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddEmployeePositionResponse> AddEmployeePositionAsync(string name, string description, string code) {
            CalraTec.AddEmployeePositionRequest inValue = new CalraTec.AddEmployeePositionRequest();
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeePositionAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation for the incident-related position add. It forwards
        /// AddEmployeePositionForIncidentRequest to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddEmployeePositionForIncidentResponse CalraTec.ILNetworkConfigurationService.AddEmployeePositionForIncident(CalraTec.AddEmployeePositionForIncidentRequest request) {
            return base.Channel.AddEmployeePositionForIncident(request);
        }
        
        /// <summary>
        /// Takes the same three strings and returns the same LEmployeePositionInfo type as
        /// AddEmployeePosition, but it sends a different request type and so invokes a separate
        /// service operation. Switching a caller between the two changes which operation runs, not
        /// just a flag.
        /// </summary>
        public LEmployeePositionInfo AddEmployeePositionForIncident(string name, string description, string code) {
            CalraTec.AddEmployeePositionForIncidentRequest inValue = new CalraTec.AddEmployeePositionForIncidentRequest();
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            CalraTec.AddEmployeePositionForIncidentResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeePositionForIncident(inValue);
            return retVal.AddEmployeePositionForIncidentResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddEmployeePositionForIncidentResponse> CalraTec.ILNetworkConfigurationService.AddEmployeePositionForIncidentAsync(CalraTec.AddEmployeePositionForIncidentRequest request) {
            return base.Channel.AddEmployeePositionForIncidentAsync(request);
        }
        
        /// <summary>
        /// Async form of the incident-related position add. It returns the task of the whole
        /// AddEmployeePositionForIncidentResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddEmployeePositionForIncidentResponse> AddEmployeePositionForIncidentAsync(string name, string description, string code) {
            CalraTec.AddEmployeePositionForIncidentRequest inValue = new CalraTec.AddEmployeePositionForIncidentRequest();
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddEmployeePositionForIncidentAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveEmployeePositionResponse CalraTec.ILNetworkConfigurationService.SaveEmployeePosition(CalraTec.SaveEmployeePositionRequest request) {
            return base.Channel.SaveEmployeePosition(request);
        }
        
        /// <summary>
        /// Sends id, name, description and code in one SaveEmployeePositionRequest and returns
        /// void. This targets the plain position operation, not the ForIncident one below.
        /// </summary>
        public void SaveEmployeePosition(string id, string name, string description, string code) {
            CalraTec.SaveEmployeePositionRequest inValue = new CalraTec.SaveEmployeePositionRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            CalraTec.SaveEmployeePositionResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeePosition(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionResponse> CalraTec.ILNetworkConfigurationService.SaveEmployeePositionAsync(CalraTec.SaveEmployeePositionRequest request) {
            return base.Channel.SaveEmployeePositionAsync(request);
        }
        
        /// <summary>
        /// Async save of an employee position. The task yields the SaveEmployeePositionResponse
        /// message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionResponse> SaveEmployeePositionAsync(string id, string name, string description, string code) {
            CalraTec.SaveEmployeePositionRequest inValue = new CalraTec.SaveEmployeePositionRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeePositionAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveEmployeePositionForIncidentResponse CalraTec.ILNetworkConfigurationService.SaveEmployeePositionForIncident(CalraTec.SaveEmployeePositionForIncidentRequest request) {
            return base.Channel.SaveEmployeePositionForIncident(request);
        }
        
        /// <summary>
        /// Same four parameters as SaveEmployeePosition, but it builds
        /// SaveEmployeePositionForIncidentRequest, so it goes to the incident-related save
        /// operation.
        /// </summary>
        public void SaveEmployeePositionForIncident(string id, string name, string description, string code) {
            CalraTec.SaveEmployeePositionForIncidentRequest inValue = new CalraTec.SaveEmployeePositionForIncidentRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            CalraTec.SaveEmployeePositionForIncidentResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeePositionForIncident(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionForIncidentResponse> CalraTec.ILNetworkConfigurationService.SaveEmployeePositionForIncidentAsync(CalraTec.SaveEmployeePositionForIncidentRequest request) {
            return base.Channel.SaveEmployeePositionForIncidentAsync(request);
        }
        
        /// <summary>
        /// Async form of the incident-related position save. It returns the channel's task for the
        /// response message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveEmployeePositionForIncidentResponse> SaveEmployeePositionForIncidentAsync(string id, string name, string description, string code) {
            CalraTec.SaveEmployeePositionForIncidentRequest inValue = new CalraTec.SaveEmployeePositionForIncidentRequest();
            inValue.id = id;
            inValue.name = name;
            inValue.description = description;
            inValue.code = code;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveEmployeePositionForIncidentAsync(inValue);
        }
        
        /// <summary>
        /// Like RemoveAcsDay, this takes a single id string that the contract accepts directly, so
        /// no request message is built and the channel is called as is.
        /// </summary>
        public void RemoveEmployeePosition(string id) {
            base.Channel.RemoveEmployeePosition(id);
        }
        
        /// <summary>
        /// The non-generic task carries no value. Its completion or fault is the only outcome of
        /// the removal.
        /// </summary>
        public System.Threading.Tasks.Task RemoveEmployeePositionAsync(string id) {
            return base.Channel.RemoveEmployeePositionAsync(id);
        }
        
        /// <summary>
        /// The incident-related removal also passes the id straight to the channel. It is a
        /// distinct operation from RemoveEmployeePosition even though the signatures match.
        /// </summary>
        public void RemoveEmployeePositionForIncident(string id) {
            base.Channel.RemoveEmployeePositionForIncident(id);
        }
        
        /// <summary>
        /// Async incident-related removal. It returns the channel's task directly.
        /// </summary>
        public System.Threading.Tasks.Task RemoveEmployeePositionForIncidentAsync(string id) {
            return base.Channel.RemoveEmployeePositionForIncidentAsync(id);
        }
        
        /// <summary>
        /// Explicit implementation for adding an incident template. It forwards the request
        /// unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddIncidentTemplateResponse CalraTec.ILNetworkConfigurationService.AddIncidentTemplate(CalraTec.AddIncidentTemplateRequest request) {
            return base.Channel.AddIncidentTemplate(request);
        }
        
        /// <summary>
        /// Takes one IncidentTemplateSaveData object instead of separate fields. The object
        /// reference is placed in the request's info field, and the service returns an
        /// IncidentTemplateInfo through AddIncidentTemplateResult.
        /// </summary>
        public CalraTec.IncidentTemplateInfo AddIncidentTemplate(CalraTec.IncidentTemplateSaveData info) {
            CalraTec.AddIncidentTemplateRequest inValue = new CalraTec.AddIncidentTemplateRequest();
            inValue.info = info;
            CalraTec.AddIncidentTemplateResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddIncidentTemplate(inValue);
            return retVal.AddIncidentTemplateResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddIncidentTemplateResponse> CalraTec.ILNetworkConfigurationService.AddIncidentTemplateAsync(CalraTec.AddIncidentTemplateRequest request) {
            return base.Channel.AddIncidentTemplateAsync(request);
        }
        
        /// <summary>
        /// Async template add. The task completes with AddIncidentTemplateResponse, so the
        /// IncidentTemplateInfo must be read from its result field.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddIncidentTemplateResponse> AddIncidentTemplateAsync(CalraTec.IncidentTemplateSaveData info) {
            CalraTec.AddIncidentTemplateRequest inValue = new CalraTec.AddIncidentTemplateRequest();
            inValue.info = info;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddIncidentTemplateAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveIncidentTemplateResponse CalraTec.ILNetworkConfigurationService.SaveIncidentTemplate(CalraTec.SaveIncidentTemplateRequest request) {
            return base.Channel.SaveIncidentTemplate(request);
        }
        
        /// <summary>
        /// Pairs the template id with a full IncidentTemplateSaveData payload in one request. It
        /// returns nothing, so any updated template state has to be fetched separately if the
        /// caller needs it.
        /// </summary>
        public void SaveIncidentTemplate(string id, CalraTec.IncidentTemplateSaveData info) {
            CalraTec.SaveIncidentTemplateRequest inValue = new CalraTec.SaveIncidentTemplateRequest();
            inValue.id = id;
            inValue.info = info;
            CalraTec.SaveIncidentTemplateResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveIncidentTemplate(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveIncidentTemplateResponse> CalraTec.ILNetworkConfigurationService.SaveIncidentTemplateAsync(CalraTec.SaveIncidentTemplateRequest request) {
            return base.Channel.SaveIncidentTemplateAsync(request);
        }
        
        /// <summary>
        /// Async template save. It fills id and info the same way as the synchronous overload.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveIncidentTemplateResponse> SaveIncidentTemplateAsync(string id, CalraTec.IncidentTemplateSaveData info) {
            CalraTec.SaveIncidentTemplateRequest inValue = new CalraTec.SaveIncidentTemplateRequest();
            inValue.id = id;
            inValue.info = info;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveIncidentTemplateAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveIncidentTemplateResponse CalraTec.ILNetworkConfigurationService.RemoveIncidentTemplate(CalraTec.RemoveIncidentTemplateRequest request) {
            return base.Channel.RemoveIncidentTemplate(request);
        }
        
        /// <summary>
        /// Removes templates by an array of ids in one request, unlike the single-string removals
        /// above. The array is sent as given, so an empty array still produces a call to the
        /// service, and duplicate ids are not filtered out.
        /// </summary>
        public void RemoveIncidentTemplate(string[] ids) {
            CalraTec.RemoveIncidentTemplateRequest inValue = new CalraTec.RemoveIncidentTemplateRequest();
            inValue.ids = ids;
            CalraTec.RemoveIncidentTemplateResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveIncidentTemplate(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveIncidentTemplateResponse> CalraTec.ILNetworkConfigurationService.RemoveIncidentTemplateAsync(CalraTec.RemoveIncidentTemplateRequest request) {
            return base.Channel.RemoveIncidentTemplateAsync(request);
        }
        
        /// <summary>
        /// Async batch removal of templates. The task yields the RemoveIncidentTemplateResponse
        /// message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveIncidentTemplateResponse> RemoveIncidentTemplateAsync(string[] ids) {
            CalraTec.RemoveIncidentTemplateRequest inValue = new CalraTec.RemoveIncidentTemplateRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveIncidentTemplateAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddIncidentResponse CalraTec.ILNetworkConfigurationService.AddIncident(CalraTec.AddIncidentRequest request) {
            return base.Channel.AddIncident(request);
        }
        
        /// <summary>
        /// Sends an IncidentSaveInfo object and returns the IncidentElementFullInfo from
        /// AddIncidentResult. The info reference goes into the request without inspection, so a
        /// null info is passed along.
        /// </summary>
        public CalraTec.IncidentElementFullInfo AddIncident(CalraTec.IncidentSaveInfo info) {
            CalraTec.AddIncidentRequest inValue = new CalraTec.AddIncidentRequest();
            inValue.info = info;
            CalraTec.AddIncidentResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddIncident(inValue);
            return retVal.AddIncidentResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddIncidentResponse> CalraTec.ILNetworkConfigurationService.AddIncidentAsync(CalraTec.AddIncidentRequest request) {
            return base.Channel.AddIncidentAsync(request);
        }
        
        /// <summary>
        /// Async incident add. The created IncidentElementFullInfo is available only through
        /// AddIncidentResult on the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddIncidentResponse> AddIncidentAsync(CalraTec.IncidentSaveInfo info) {
            CalraTec.AddIncidentRequest inValue = new CalraTec.AddIncidentRequest();
            inValue.info = info;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddIncidentAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveIncidentResponse CalraTec.ILNetworkConfigurationService.SaveIncident(CalraTec.SaveIncidentRequest request) {
            return base.Channel.SaveIncident(request);
        }
        
        /// <summary>
        /// Sends the incident id with a complete IncidentSaveInfo payload in one
        /// SaveIncidentRequest and returns void.
        /// </summary>
        public void SaveIncident(string id, CalraTec.IncidentSaveInfo info) {
            CalraTec.SaveIncidentRequest inValue = new CalraTec.SaveIncidentRequest();
            inValue.id = id;
            inValue.info = info;
            CalraTec.SaveIncidentResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveIncident(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveIncidentResponse> CalraTec.ILNetworkConfigurationService.SaveIncidentAsync(CalraTec.SaveIncidentRequest request) {
            return base.Channel.SaveIncidentAsync(request);
        }
        
        /// <summary>
        /// Async incident save. It builds the same two-field request and returns the channel's
        /// task.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveIncidentResponse> SaveIncidentAsync(string id, CalraTec.IncidentSaveInfo info) {
            CalraTec.SaveIncidentRequest inValue = new CalraTec.SaveIncidentRequest();
            inValue.id = id;
            inValue.info = info;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveIncidentAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveIncidentsResponse CalraTec.ILNetworkConfigurationService.RemoveIncidents(CalraTec.RemoveIncidentsRequest request) {
            return base.Channel.RemoveIncidents(request);
        }
        
        /// <summary>
        /// Removes several incidents by one array of ids. As with template removal, an empty or
        /// duplicate-containing array is sent unchanged.
        /// </summary>
        public void RemoveIncidents(string[] ids) {
            CalraTec.RemoveIncidentsRequest inValue = new CalraTec.RemoveIncidentsRequest();
            inValue.ids = ids;
            CalraTec.RemoveIncidentsResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveIncidents(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveIncidentsResponse> CalraTec.ILNetworkConfigurationService.RemoveIncidentsAsync(CalraTec.RemoveIncidentsRequest request) {
            return base.Channel.RemoveIncidentsAsync(request);
        }
        
        /// <summary>
        /// Async batch removal of incidents. The task completes with the RemoveIncidentsResponse
        /// message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveIncidentsResponse> RemoveIncidentsAsync(string[] ids) {
            CalraTec.RemoveIncidentsRequest inValue = new CalraTec.RemoveIncidentsRequest();
            inValue.ids = ids;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveIncidentsAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.AddDictionaryElementResponse CalraTec.ILNetworkConfigurationService.AddDictionaryElement(CalraTec.AddDictionaryElementRequest request) {
            return base.Channel.AddDictionaryElement(request);
        }
        
        /// <summary>
        /// Adds an element to the dictionary selected by type, sending the
        /// DictionaryElementSaveInfo and the DictionaryType together. It returns the
        /// DictionaryElementInfo from AddDictionaryElementResult, and that return type is written
        /// without the namespace prefix.
        /// </summary>
        public DictionaryElementInfo AddDictionaryElement(CalraTec.DictionaryElementSaveInfo info, CalraTec.DictionaryType type) {
            CalraTec.AddDictionaryElementRequest inValue = new CalraTec.AddDictionaryElementRequest();
            inValue.info = info;
            inValue.type = type;
            CalraTec.AddDictionaryElementResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).AddDictionaryElement(inValue);
            return retVal.AddDictionaryElementResult;
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.AddDictionaryElementResponse> CalraTec.ILNetworkConfigurationService.AddDictionaryElementAsync(CalraTec.AddDictionaryElementRequest request) {
            return base.Channel.AddDictionaryElementAsync(request);
        }
        
        /// <summary>
        /// Async dictionary add. The task yields the whole AddDictionaryElementResponse message.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.AddDictionaryElementResponse> AddDictionaryElementAsync(CalraTec.DictionaryElementSaveInfo info, CalraTec.DictionaryType type) {
            CalraTec.AddDictionaryElementRequest inValue = new CalraTec.AddDictionaryElementRequest();
            inValue.info = info;
            inValue.type = type;
            return ((CalraTec.ILNetworkConfigurationService)(this)).AddDictionaryElementAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SaveDictionaryElementResponse CalraTec.ILNetworkConfigurationService.SaveDictionaryElement(CalraTec.SaveDictionaryElementRequest request) {
            return base.Channel.SaveDictionaryElement(request);
        }
        
        /// <summary>
        /// Sends id, info and type together, so the same id is interpreted within the dictionary
        /// that type selects. It returns nothing.
        /// </summary>
        public void SaveDictionaryElement(string id, CalraTec.DictionaryElementSaveInfo info, CalraTec.DictionaryType type) {
            CalraTec.SaveDictionaryElementRequest inValue = new CalraTec.SaveDictionaryElementRequest();
            inValue.id = id;
            inValue.info = info;
            inValue.type = type;
            CalraTec.SaveDictionaryElementResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SaveDictionaryElement(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.SaveDictionaryElementResponse> CalraTec.ILNetworkConfigurationService.SaveDictionaryElementAsync(CalraTec.SaveDictionaryElementRequest request) {
            return base.Channel.SaveDictionaryElementAsync(request);
        }
        
        /// <summary>
        /// Async dictionary save. It sets the same three request fields as the synchronous
        /// overload.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.SaveDictionaryElementResponse> SaveDictionaryElementAsync(string id, CalraTec.DictionaryElementSaveInfo info, CalraTec.DictionaryType type) {
            CalraTec.SaveDictionaryElementRequest inValue = new CalraTec.SaveDictionaryElementRequest();
            inValue.id = id;
            inValue.info = info;
            inValue.type = type;
            return ((CalraTec.ILNetworkConfigurationService)(this)).SaveDictionaryElementAsync(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.RemoveDectionaryElementResponse CalraTec.ILNetworkConfigurationService.RemoveDectionaryElement(CalraTec.RemoveDectionaryElementRequest request) {
            return base.Channel.RemoveDectionaryElement(request);
        }
        
        /// <summary>
        /// Despite the singular name, id is an array, so one call can remove several elements of
        /// the dictionary chosen by type. The boolean isIgnoreIncidentRigths is copied into the
        /// request unchanged and has no effect on the client side.
        /// </summary>
        public void RemoveDectionaryElement(string[] id, CalraTec.DictionaryType type, bool isIgnoreIncidentRigths) {
            CalraTec.RemoveDectionaryElementRequest inValue = new CalraTec.RemoveDectionaryElementRequest();
            inValue.id = id;
            inValue.type = type;
            inValue.isIgnoreIncidentRigths = isIgnoreIncidentRigths;
            CalraTec.RemoveDectionaryElementResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).RemoveDectionaryElement(inValue);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CalraTec.RemoveDectionaryElementResponse> CalraTec.ILNetworkConfigurationService.RemoveDectionaryElementAsync(CalraTec.RemoveDectionaryElementRequest request) {
            return base.Channel.RemoveDectionaryElementAsync(request);
        }
        
        /// <summary>
        /// Async dictionary removal. It carries the same id array, type and flag, and returns the
        /// task for RemoveDectionaryElementResponse.
        /// </summary>
        public System.Threading.Tasks.Task<CalraTec.RemoveDectionaryElementResponse> RemoveDectionaryElementAsync(string[] id, CalraTec.DictionaryType type, bool isIgnoreIncidentRigths) {
            CalraTec.RemoveDectionaryElementRequest inValue = new CalraTec.RemoveDectionaryElementRequest();
            inValue.id = id;
            inValue.type = type;
            inValue.isIgnoreIncidentRigths = isIgnoreIncidentRigths;
            return ((CalraTec.ILNetworkConfigurationService)(this)).RemoveDectionaryElementAsync(inValue);
        }
        
        /// <summary>
        /// Explicit implementation for setting an employee's organization assignments. It forwards
        /// the request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        CalraTec.SetOrganization2EmployeeChainResponse CalraTec.ILNetworkConfigurationService.SetOrganization2EmployeeChain(CalraTec.SetOrganization2EmployeeChainRequest request) {
            return base.Channel.SetOrganization2EmployeeChain(request);
        }
        
        /// <summary>
        /// Sends one employeeId together with an array of Employee2OrganizationAssignment entries
        /// in a single request and returns void. The array reference is passed as given, with no
        /// check for null, empty input or repeated organizations before the channel call.
        /// </summary>
        public void SetOrganization2EmployeeChain(string employeeId, CalraTec.Employee2OrganizationAssignment[] organizationAssignments) {
            CalraTec.SetOrganization2EmployeeChainRequest inValue = new CalraTec.SetOrganization2EmployeeChainRequest();
            inValue.employeeId = employeeId;
            inValue.organizationAssignments = organizationAssignments;
            CalraTec.SetOrganization2EmployeeChainResponse retVal = ((CalraTec.ILNetworkConfigurationService)(this)).SetOrganization2EmployeeChain(inValue);
        }
    }
}
