/// <summary>
/// Callbacks a sync process reports to: start, received item lists with their context, sync time,
/// and completion.
/// </summary>
interface ISyncListener
{
    void OnItemsReceived(SyncContext context, System.Collections.Generic.List<SyncItem> items);
    void OnSynced(System.DateTime time);
    void OnStarted();
    void OnCompleted();
}
