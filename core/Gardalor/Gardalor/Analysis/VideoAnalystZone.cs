using System;

namespace Gardalor.Analysis
{
    /// <summary>
    /// A zone of an analyst's channel settings that reports and scenarios can choose.
    /// </summary>
    [Serializable]
    public class VideoAnalystZone
    {
        public VideoAnalystZone(Guid id, string name)
        {
            Id = id;
            Name = name;
        }

        public Guid Id { get; }

        public string Name { get; }
    }
}
