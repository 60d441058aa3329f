using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Gardalor
{
    public static class SerializableCloneExtensions
    {
        /// <summary>A copy of a [Serializable] object made by binary formatting (null stays null).</summary>
        public static object CloneSerializable(this object source)
        {
            if (source == null)
            {
                return null;
            }
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}
