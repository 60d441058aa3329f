using System;

namespace Gardalor
{
    /// <summary>A value sent as an object (a value type alone can't be an answer object).</summary>
    [Serializable, GardalorSerializable]
    public class Box<T>
    {
        public Box(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
