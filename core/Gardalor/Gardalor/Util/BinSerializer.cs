using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Gardalor.Util
{
    /// <summary>Reads what another server wrote with the binary formatter, its types found by name alone.</summary>
    public static class BinSerializer
    {
        public static T DeserializeUsingOwnSerializationBinder<T>(Stream stream)
        {
            return (T)new BinaryFormatter { Binder = new TypeNameAssemblyExcludingSerializationBinder() }.Deserialize(stream);
        }
    }
}
