using System;
using System.Linq;
using System.Reflection;

namespace Gardalor
{
    /// <summary>
    /// A version number for the shape of a settings type: the number of fields in the type and in the
    /// program's types it holds, so a newer shape with more settings gives a greater number.
    /// </summary>
    public static class SchemaVersionProvider
    {
        public static int GetTypeFingerprint(Type type)
        {
            return CountFields(type, 0);
        }

        private static int CountFields(Type type, int depth)
        {
            if (depth >= 8 || type.IsEnum || type.Namespace == null || !type.Namespace.StartsWith("Gardalor"))
            {
                return 0;
            }
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Sum(field => 1 + CountFields(field.FieldType.IsGenericType ? field.FieldType.GetGenericArguments().Last() : field.FieldType, depth + 1));
        }
    }
}
