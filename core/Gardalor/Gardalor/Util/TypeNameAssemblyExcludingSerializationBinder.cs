using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Gardalor.Util
{
    /// <summary>
    /// Names a type by its full name alone and finds it by that name in the program's loaded assemblies,
    /// so what one server writes reads on another whose assemblies differ in name or version.
    /// </summary>
    public class TypeNameAssemblyExcludingSerializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            return Type.GetType(typeName)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName)).FirstOrDefault(type => type != null)
                ?? throw new SerializationException("No loaded assembly holds the type " + typeName);
        }

        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            assemblyName = null;
            typeName = serializedType.FullName;
        }
    }
}
