using System;

namespace Gardalor
{
    /// <summary>Event data that is one value.</summary>
    public class EventArg<T> : EventArgs
    {
        public EventArg(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
