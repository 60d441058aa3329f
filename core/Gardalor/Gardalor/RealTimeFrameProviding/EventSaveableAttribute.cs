using System;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Says how an event type is saved: the mode, the name of its table in the event archive and how
    /// often it is raised.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class EventSaveableAttribute : Attribute
    {
        public EventSaveableAttribute(EventSaveMode saveMode, string tableName, EventGenerationFrequency frequency)
        {
            SaveMode = saveMode;
            TableName = tableName;
            Frequency = frequency;
        }

        public EventSaveMode SaveMode { get; }

        public string TableName { get; }

        public EventGenerationFrequency Frequency { get; }
    }
}
