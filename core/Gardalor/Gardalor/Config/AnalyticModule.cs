using System;

namespace Gardalor.Config
{
    /// <summary>A video analytics module: its id and name.</summary>
    public class AnalyticModule
    {
        public AnalyticModule(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }
    }
}
