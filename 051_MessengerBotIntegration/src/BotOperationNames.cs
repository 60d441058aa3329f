/// <summary>
/// Names for six bot operations, exposed as string constants so callers share one spelling for each
/// name.
/// </summary>
internal sealed class BotOperationNames
{
    public const string SendMessageName = "SendMessage";
    public const string PostFrameName = "PostFrame";
    public const string PostServerInfoName = "PostServerInfo";
    public const string UpdateConfigName = "UpdateConfig";
    public const string PostSystemEventName = "PostSystemEvent";
    public const string DeleteSystemName = "DeleteSystem";
}
