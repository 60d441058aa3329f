using System;
using System.Collections.Generic;

namespace Gardalor.Serialization
{
    /// <summary>A list kept in the config.</summary>
    [Serializable, GardalorSerializable]
    public class SerializableList<T> : List<T>
    {
        public SerializableList()
        {
        }

        public SerializableList(IEnumerable<T> items)
            : base(items)
        {
        }
    }
}
