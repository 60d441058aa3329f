internal enum AppEventType
{
    ApplicationStarted
}
