namespace Gardalor.DataBase
{
    /// <summary>Settings of the archive synchronisation.</summary>
    internal static class SyncSettings
    {
        /// <summary>Frames queued from the source (with a key frame among them) before the source waits for the writer.</summary>
        public const int MinQueuedFrames = 100;
    }
}
