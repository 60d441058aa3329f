using System;

namespace Gardalor.NewArchive
{
    /// <summary>A value with the time it goes by.</summary>
    public class ValueWithTime<T>
    {
        public ValueWithTime(T value, DateTime time)
        {
            Value = value;
            Time = time;
        }

        public T Value { get; }

        public DateTime Time { get; }
    }
}
