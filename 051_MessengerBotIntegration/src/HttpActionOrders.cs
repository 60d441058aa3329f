/// <summary>
/// Defines the command names of the HTTP action orders as public string constants, including the
/// slash-separated "showwhen" and "notifywhen" paths. It also builds the list of commands that
/// fetch archive fragments.
/// </summary>
internal class HttpActionOrders
{
    public const string SystemInfoCommand = "getsysteminfo";
    public const string GetFacesCommand = "getfaces";
    public const string GetPersonsByNameActionOrder = "getfacesbyname";
    public const string GetFaceCommand = "getface";
    public const string AddFaceCommand = "addface";
    public const string DeleteFaceCommand = "deleteface";
    public const string GetGroupsCommand = "getgroups";
    public const string GetQueuesActionOrder = "getqueues";
    public const string GetGroupsByIdActionOrder = "getgroup";
    public const string UpdateGroupsActionOrder = "updatepersongroup";
    public const string ShowWhenFaceSeenCommand = "showwhen/faceseen";
    public const string TargetPersonSeenSubscriptionOrder = "notifywhen/facecome";
    public const string SendPushNotificationsCommand = "sendpushnotifications";
    public const string GetUserCommand = "getuser";
    public const string GetArchiveFragmentsAction = "getarchivefragments";

    /// <summary>
    /// A new list is built on each call, so a caller can change it without affecting other callers.
    /// It holds only GetArchiveFragmentsAction.
    /// </summary>
    public static System.Collections.Generic.List<string> ArchiveFragmentCommandList()
    {
        return new System.Collections.Generic.List<string>
        {
            GetArchiveFragmentsAction,
        };
    }
}
