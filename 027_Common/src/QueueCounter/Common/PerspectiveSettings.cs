using System;

namespace QueueCounter.Common
{
    /// <summary>
    /// Perspective parameters of the queue counter's settings (kept so stored settings load).
    /// </summary>
    [Serializable]
    public class PerspectiveSettings
    {
    }
}
