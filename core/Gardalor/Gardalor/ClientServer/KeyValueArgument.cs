using System;

namespace Gardalor.ClientServer
{
    /// <summary>A named argument of an outside command (a query parameter of /command).</summary>
    [Serializable, GardalorSerializable]
    public class KeyValueArgument
    {
        public KeyValueArgument(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
