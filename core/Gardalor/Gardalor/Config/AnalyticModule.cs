using System;

namespace Gardalor.Config
{
    /// <summary>A video analytics module: its id and name, and the analyst client class that edits its settings.</summary>
    public class AnalyticModule
    {
        public AnalyticModule(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }

        /// <summary>The module's IVideoAnalystClient class; null when no client of it is loaded.</summary>
        public Type ClientType { get; set; }
    }
}
