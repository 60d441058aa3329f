/// <summary>
/// Creates the shared ApplyConfigs logger once, for the settings-apply and unblock processors.
/// </summary>
internal static class LoggerHolder
{
    // ApplyServerSettingsRequestProcessor

    public static readonly Gardalor.IMcLogger ApplyConfigsLog;

    static LoggerHolder()
    {
        ApplyConfigsLog = LoggerFactory.GetLogger(@"ApplyConfigs");
    }
}
