using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Gardalor.Archiving;
using Gardalor.RealTimeFrameProviding;
using Newtonsoft.Json;

/// <summary>
/// Writes the events the server raises to its event archive, the folder the archive events readers
/// read (ArchiveEventsReaderFactory.EventsFolder): an event whose type's EventSaveable attribute keeps
/// it (any mode but NotSave) is appended as one line of JSON to the file of its UTC day
/// ("yyyy-MM-dd.jsonl"); other events are not kept. Handed to the channel's analysis; no frames are
/// written, as no camera stream runs on this server.
/// </summary>
public class ArchiveWriter
{
    private readonly object _sync = new object();

    public void WriteEvent(CoreEvent coreEvent)
    {
        EventSaveableAttribute saveable = coreEvent.RawEvent.GetType().GetCustomAttribute<EventSaveableAttribute>();
        if (saveable == null || saveable.SaveMode == EventSaveMode.NotSave)
        {
            return;
        }
        var archiveEvent = new ArchiveEvent(coreEvent.RawEvent, coreEvent.ChannelId, coreEvent.EventCategory);
        string line = JsonConvert.SerializeObject(archiveEvent, EventsArchiveReader.JsonSettings) + Environment.NewLine;
        string folder = ArchiveEventsReaderFactory.EventsFolder;
        string day = coreEvent.RawEvent.EventTime.ToUniversalTime().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        lock (_sync)
        {
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, day + ".jsonl"), line);
        }
    }
}
