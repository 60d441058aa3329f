/*
 * Declares wrapped message contracts for a set of service operations on reaction actions and
 * reports. Each request class holds the body members of one call, and each response class holds
 * the reply body. Members are written inside a wrapper element named by WrapperName in the shared
 * service namespace, in ascending Order. Id lists go out as arrays of guid items in the
 * serialization arrays namespace, and subtype lists as arrays of LogMsgSubType. Constructors only
 * store what they are given, so values reach the wire exactly as passed, with no checks for null,
 * empty or repeated entries.
 */
namespace CalraTec {
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionActionCommonDataResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionActionCommonDataResponse {
        
        /// <summary>
        /// The reply has no body members, so it is just the SaveReactionActionCommonDataResponse
        /// wrapper element and carries no data back to the caller.
        /// </summary>
        public SaveReactionActionCommonDataResponse() {
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveReactionActions", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveReactionActionsRequest {
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string[] actionIds;
        
        /// <summary>
        /// Leaves actionIds null. Because XmlArray sets IsNullable to true, a null array is written
        /// as a nil actionIds element, while a zero-length array gives an empty one, so the two
        /// produce different XML.
        /// </summary>
        public RemoveReactionActionsRequest() {
        }
        
        /// <summary>
        /// Keeps the caller's array reference rather than a copy, so edits made to that array
        /// before serialization are sent. Each entry becomes one guid child of actionIds; for
        /// example, three ids give three guid elements.
        /// </summary>
        public RemoveReactionActionsRequest(string[] actionIds) {
            this.actionIds = actionIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveReactionActionsResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveReactionActionsResponse {
        
        /// <summary>
        /// The reply for RemoveReactionActions has no members, so it does not tell the caller which
        /// of the requested ids were removed.
        /// </summary>
        public RemoveReactionActionsResponse() {
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddEmployeesToReactionActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string actionId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] employeeIds;
        
        /// <summary>
        /// Leaves actionId and employeeIds null. Nothing here forces an action id to be set before
        /// the message is sent.
        /// </summary>
        public AddEmployeesToReactionActionRequest() {
        }
        
        /// <summary>
        /// Wire order comes from the Order values, actionId (0) then employeeIds (1), not from the
        /// order of the assignments below. Changing an Order number changes the XML layout.
        /// </summary>
        public AddEmployeesToReactionActionRequest(string actionId, string[] employeeIds) {
            // actionId is sent as a plain string element, not wrapped in a guid item like the list
            // entries, and its format is not checked here.
            this.actionId = actionId;
            // Duplicate employee ids stay in the array and are sent as repeated guid elements,
            // because nothing here removes them.
            this.employeeIds = employeeIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeesFromReactionAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveEmployeesFromReactionActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string actionId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] employeeIds;
        
        /// <summary>
        /// Same fields as the add request, but the wrapper is RemoveEmployeesFromReactionAction.
        /// This constructor leaves both members null.
        /// </summary>
        public RemoveEmployeesFromReactionActionRequest() {
        }
        
        /// <summary>
        /// Builds the removal message from an action id and the employee ids to detach. The array
        /// is kept by reference, and an empty array yields an employeeIds element with no guid
        /// children.
        /// </summary>
        public RemoveEmployeesFromReactionActionRequest(string actionId, string[] employeeIds) {
            this.actionId = actionId;
            this.employeeIds = employeeIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeeGroupsToReactionAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddEmployeeGroupsToReactionActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string actionId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] employeeGroupIds;
        
        /// <summary>
        /// Leaves employeeGroupIds null. Because its XmlArray attribute sets IsNullable to true,
        /// that serializes as a nil element rather than an empty list.
        /// </summary>
        public AddEmployeeGroupsToReactionActionRequest() {
        }
        
        /// <summary>
        /// Group ids use the same guid item format as employee ids. On the wire the two lists
        /// differ only in the member name employeeGroupIds and the wrapper
        /// AddEmployeeGroupsToReactionAction.
        /// </summary>
        public AddEmployeeGroupsToReactionActionRequest(string actionId, string[] employeeGroupIds) {
            this.actionId = actionId;
            this.employeeGroupIds = employeeGroupIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddEmployeesToReactionActionByGroups", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddEmployeesToReactionActionByGroupsRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string actionId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] employeeGroupIds;
        
        /// <summary>
        /// This class has the same member names, types and Order values as
        /// AddEmployeeGroupsToReactionActionRequest. Only the wrapper name
        /// AddEmployeesToReactionActionByGroups tells the two apart, so the class chosen sets the
        /// wrapper element the service receives.
        /// </summary>
        public AddEmployeesToReactionActionByGroupsRequest() {
        }
        
        /// <summary>
        /// Stores both arguments unchanged. No check is made for a null action id or for empty or
        /// repeated group ids before sending.
        /// </summary>
        public AddEmployeesToReactionActionByGroupsRequest(string actionId, string[] employeeGroupIds) {
            this.actionId = actionId;
            this.employeeGroupIds = employeeGroupIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReactionAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveEmployeeGroupsFromReactionActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string actionId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] employeeGroupIds;
        
        /// <summary>
        /// Leaves both members null. Set actionId and employeeGroupIds before the message is
        /// serialized.
        /// </summary>
        public RemoveEmployeeGroupsFromReactionActionRequest() {
        }
        
        /// <summary>
        /// This is the removal form of the group message. It uses the same member names and Order
        /// values, so the same action id and array shape serve both calls.
        /// </summary>
        public RemoveEmployeeGroupsFromReactionActionRequest(string actionId, string[] employeeGroupIds) {
            this.actionId = actionId;
            this.employeeGroupIds = employeeGroupIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveEmployeeGroupsFromReactionActionResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveEmployeeGroupsFromReactionActionResponse {
        
        /// <summary>
        /// The reply for RemoveEmployeeGroupsFromReactionAction has no body members; only its
        /// wrapper element comes back.
        /// </summary>
        public RemoveEmployeeGroupsFromReactionActionResponse() {
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionSendSMSAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionSendSMSActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string id;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public ReactionSendSMSActionSaveData data;
        
        /// <summary>
        /// Leaves id and data null. data carries XmlElement with IsNullable set to true, so a null
        /// payload is written as a nil element instead of being omitted.
        /// </summary>
        public SaveReactionSendSMSActionRequest() {
        }
        
        /// <summary>
        /// Sends id first (Order 0) and the SMS settings object second (Order 1). The data object
        /// is held by reference, so changes to it before sending are included.
        /// </summary>
        public SaveReactionSendSMSActionRequest(string id, ReactionSendSMSActionSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionSendSMSActionResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionSendSMSActionResponse {
        
        /// <summary>
        /// The reply for SaveReactionSendSMSAction is an empty wrapper, so the caller gets no saved
        /// values back.
        /// </summary>
        public SaveReactionSendSMSActionResponse() {
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionSendEmailAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionSendEmailActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string id;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public ReactionSendEmailActionSaveData data;
        
        /// <summary>
        /// Both members start null. A null data is written as nil, as in the SMS request.
        /// </summary>
        public SaveReactionSendEmailActionRequest() {
        }
        
        /// <summary>
        /// Pairs an id with a ReactionSendEmailActionSaveData payload. The layout matches the SMS
        /// request, and only the data type and the wrapper name SaveReactionSendEmailAction differ.
        /// </summary>
        public SaveReactionSendEmailActionRequest(string id, ReactionSendEmailActionSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionExecuteProgramAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionExecuteProgramActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string id;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public ReactionExecuteProgramActionSaveData data;
        
        /// <summary>
        /// Leaves id and the program action data null. The empty constructor gives no defaults for
        /// either field.
        /// </summary>
        public SaveReactionExecuteProgramActionRequest() {
        }
        
        /// <summary>
        /// Uses the same id-then-data layout as the other save requests, carrying a
        /// ReactionExecuteProgramActionSaveData object. The object is stored as given and is not
        /// validated here.
        /// </summary>
        public SaveReactionExecuteProgramActionRequest(string id, ReactionExecuteProgramActionSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionRecordVideoAction", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionRecordVideoActionRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string id;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public ReactionRecordVideoActionSaveData data;
        
        /// <summary>
        /// Both fields start null. A null data is sent as a nil element because of IsNullable on
        /// XmlElement.
        /// </summary>
        public SaveReactionRecordVideoActionRequest() {
        }
        
        /// <summary>
        /// Sends id at Order 0 and the ReactionRecordVideoActionSaveData payload at Order 1 inside
        /// the SaveReactionRecordVideoAction wrapper. The payload is held by reference.
        /// </summary>
        public SaveReactionRecordVideoActionRequest(string id, ReactionRecordVideoActionSaveData data) {
            this.id = id;
            this.data = data;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReactionRecordVideoActionResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReactionRecordVideoActionResponse {
        
        /// <summary>
        /// The reply has no members, so a completed call returns only the wrapper element.
        /// </summary>
        public SaveReactionRecordVideoActionResponse() {
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddReport", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddReportRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ReportSaveData data;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] tagIDs;
        
        /// <summary>
        /// Leaves data and tagIDs null. This request has no id member, so it names no existing
        /// report.
        /// </summary>
        public AddReportRequest() {
        }
        
        /// <summary>
        /// Here data is Order 0 and tagIDs Order 1. In SaveReportRequest the same two members sit
        /// at Order 1 and 2 behind id, so the two messages cannot be swapped on the wire.
        /// </summary>
        public AddReportRequest(ReportSaveData data, string[] tagIDs) {
            // data carries XmlElement with IsNullable set to true, so a null report payload is
            // sent as a nil element rather than dropped.
            this.data = data;
            // Tag ids are written as guid items; a null array becomes a nil tagIDs element.
            this.tagIDs = tagIDs;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddReportResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddReportResponse {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string AddReportResult;
        
        /// <summary>
        /// AddReportResult stays null unless a value is assigned, for example when a reply is read
        /// into this object.
        /// </summary>
        public AddReportResponse() {
        }
        
        /// <summary>
        /// Wraps the single string returned for AddReport. The value is kept as text and is not
        /// parsed into a Guid or any other type here.
        /// </summary>
        public AddReportResponse(string AddReportResult) {
            this.AddReportResult = AddReportResult;
        }
    }

    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="SaveReport", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class SaveReportRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string id;
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ReportSaveData data;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=2)]
        public string[] tagIDs;
        
        /// <summary>
        /// Leaves id, data and tagIDs null. All three are independent, and none is required by this
        /// class.
        /// </summary>
        public SaveReportRequest() {
        }
        
        /// <summary>
        /// Sends id at Order 0, the report payload at 1 and the tag id list at 2. Compared with
        /// AddReportRequest, every shared member moves one Order position down.
        /// </summary>
        public SaveReportRequest(string id, ReportSaveData data, string[] tagIDs) {
            this.id = id;
            this.data = data;
            // The tag array is stored by reference, so later edits to it by the caller show up in
            // the sent message.
            this.tagIDs = tagIDs;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveDriversFromReportParameters", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveDriversFromReportParametersRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string reportId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] driverIds;
        
        /// <summary>
        /// Leaves reportId and driverIds null. A null driverIds is written as a nil array element.
        /// </summary>
        public RemoveDriversFromReportParametersRequest() {
        }
        
        /// <summary>
        /// Builds the message that names a report and the driver ids to remove from its parameters.
        /// Each id becomes one guid item, so two drivers give two guid elements under driverIds.
        /// </summary>
        public RemoveDriversFromReportParametersRequest(string reportId, string[] driverIds) {
            this.reportId = reportId;
            this.driverIds = driverIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddDriversToReportParameters", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddDriversToReportParametersRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string reportId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("guid", Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public string[] driverIds;
        
        /// <summary>
        /// Both members start null. Set them before the message is sent, since no defaults exist.
        /// </summary>
        public AddDriversToReportParametersRequest() {
        }
        
        /// <summary>
        /// The add form mirrors the remove form in member names and Order values, and only the
        /// wrapper AddDriversToReportParameters differs. Repeated driver ids are sent as given.
        /// </summary>
        public AddDriversToReportParametersRequest(string reportId, string[] driverIds) {
            this.reportId = reportId;
            this.driverIds = driverIds;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RemoveLogMessageSubtypesFromReportParameters", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class RemoveLogMessageSubtypesFromReportParametersRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string reportId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Ent" +
            "ity.Log", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
        
        /// <summary>
        /// Leaves reportId and subtypes null. Because of IsNullable on XmlArray, a null subtypes
        /// array is sent as nil.
        /// </summary>
        public RemoveLogMessageSubtypesFromReportParametersRequest() {
        }
        
        /// <summary>
        /// Each LogMsgSubType is written as an item element named after its type, in the
        /// data-contract namespace set on XmlArrayItem, not as a guid. For example, two subtypes
        /// give two LogMsgSubType children under subtypes.
        /// </summary>
        public RemoveLogMessageSubtypesFromReportParametersRequest(string reportId, LogMsgSubType[] subtypes) {
            this.reportId = reportId;
            // The subtype array is kept by reference and not checked for duplicates or an empty
            // length.
            this.subtypes = subtypes;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageSubtypesToReportParameters", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddLogMessageSubtypesToReportParametersRequest {
        
        /// <remarks/>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=0)]
        public string reportId;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/SyteLin.BeltaNo.DAL.Entities.Ent" +
            "ity.Log", IsNullable=false)]
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.beltanosecurity.ru", Order=1)]
        public LogMsgSubType[] subtypes;
        
        /// <summary>
        /// Both members start null, as in the remove form of this message.
        /// </summary>
        public AddLogMessageSubtypesToReportParametersRequest() {
        }
        
        /// <summary>
        /// Matches the remove request field for field, so the same reportId and LogMsgSubType array
        /// shape work for either operation. The wrapper name alone selects
        /// AddLogMessageSubtypesToReportParameters.
        /// </summary>
        public AddLogMessageSubtypesToReportParametersRequest(string reportId, LogMsgSubType[] subtypes) {
            this.reportId = reportId;
            this.subtypes = subtypes;
        }
    }
    
    /// <remarks/>
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="AddLogMessageSubtypesToReportParametersResponse", WrapperNamespace="http://www.beltanosecurity.ru", IsWrapped=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public partial class AddLogMessageSubtypesToReportParametersResponse {
        
        /// <summary>
        /// The reply has no body members, so it confirms nothing about which subtypes were added.
        /// </summary>
        public AddLogMessageSubtypesToReportParametersResponse() {
        }
    }
}
