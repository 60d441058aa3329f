/// <summary>How the server was started, as the config storage's services ask it.</summary>
internal interface IAuthLogger
{
    LaunchOptions GetLaunchOptions();

    LoggingContext GetLoggingContext();
}
