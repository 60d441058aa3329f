using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace Gardalor.Util
{
    /// <summary>Compares objects by their content rather than by reference.</summary>
    public static class EqualityHelper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        /// <summary>True when every byte is zero.</summary>
        public static bool IsBytesEmpty(byte[] bytes)
        {
            return bytes.All(b => b == 0);
        }

        /// <summary>True when both arrays hold the same bytes.</summary>
        public static bool AreBytesEquals(byte[] first, byte[] second)
        {
            return first.Length == second.Length && AreBytesEquals(first, 0, first.Length, second, 0, second.Length);
        }

        /// <summary>True when the two ranges hold the same bytes.</summary>
        public static bool AreBytesEquals(byte[] first, int firstOffset, int firstCount, byte[] second, int secondOffset, int secondCount)
        {
            if (firstCount != secondCount)
            {
                return false;
            }
            for (int i = 0; i < firstCount; i++)
            {
                if (first[firstOffset + i] != second[secondOffset + i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>True when both objects serialize to the same content (type names included).</summary>
        public static bool AreObjectsTheSame(object first, object second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null || first.GetType() != second.GetType())
            {
                return false;
            }
            return JsonConvert.SerializeObject(first, first.GetType(), Settings) == JsonConvert.SerializeObject(second, second.GetType(), Settings);
        }

        /// <summary>
        /// True when both objects are of one type and their public properties and fields are equal,
        /// compared member by member (collections item by item); members named in ignoredMembers are
        /// skipped on the compared objects themselves.
        /// </summary>
        public static bool AreObjectsEqualViaReflection(this object first, object second, params string[] ignoredMembers)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }
            if (first == null || second == null || first.GetType() != second.GetType())
            {
                return false;
            }
            Type type = first.GetType();
            if (type.IsPrimitive || type.IsEnum || first is string || first is decimal || first is DateTime || first is Guid || first is TimeSpan)
            {
                return first.Equals(second);
            }
            var firstItems = first as IEnumerable;
            if (firstItems != null)
            {
                var firstList = firstItems.Cast<object>().ToList();
                var secondList = ((IEnumerable)second).Cast<object>().ToList();
                return firstList.Count == secondList.Count
                    && firstList.Zip(secondList, (a, b) => AreObjectsEqualViaReflection(a, b)).All(equal => equal);
            }
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || ignoredMembers.Contains(property.Name))
                {
                    continue;
                }
                if (!AreObjectsEqualViaReflection(property.GetValue(first), property.GetValue(second)))
                {
                    return false;
                }
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!ignoredMembers.Contains(field.Name) && !AreObjectsEqualViaReflection(field.GetValue(first), field.GetValue(second)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
