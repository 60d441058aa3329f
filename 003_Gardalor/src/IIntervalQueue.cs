/// <summary>
/// Queue of IArchiveInterval items; TryDequeue reports through its bool whether one was taken.
/// </summary>
internal interface IIntervalQueue
{
    bool TryDequeue(out IArchiveInterval interval);
    void Enqueue(IArchiveInterval interval);
}
