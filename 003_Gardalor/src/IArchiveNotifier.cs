/// <summary>
/// Declares a single callback that receives archive event arguments.
/// </summary>
internal interface IArchiveNotifier
{
    void OnArchiveChanged(ArchiveEventArgs args);
}
