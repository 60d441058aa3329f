using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Gardalor
{
    /// <summary>Copies of serializable settings, made by serializing them and reading the copy back.</summary>
    public static class SerializationCopyExtensions
    {
        /// <summary>A deep copy of the object (null stays null); the object and what it holds must be [Serializable].</summary>
        public static T SerializeAndDeserialize<T>(this object source)
        {
            if (source == null)
            {
                return default(T);
            }

            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
