namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// How the events of one type are kept, named in <see cref="EventSaveableAttribute"/>. NotSave keeps
    /// none; every other value keeps them in the event archive.
    /// </summary>
    public enum EventSaveMode
    {
        NotSave = 0,
        All,
        Always,
        EventAndFrames,
        EventsAndFrames,
        InSituation,
        OnlyEvent,
        OnlyOnAlarm,
        OperativeArchive,
        Optimized,
        PersistentAndVolatileEvent,
        SaveAlways,
        SaveAlwaysIfChannelWritten,
        SaveAtPath,
        SaveDb,
        SaveWhenChannelActive,
        SaveWhenChannelWritten,
        SaveWhenExists,
        Saveable,
        Saving,
        ScenariesAndDatabase,
    }
}
