using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Localization;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Display texts of enum values whose members carry a [Description] string key.
    /// </summary>
    public static class EnumDescriptionUtils
    {
        /// <summary>
        /// The translated description of the member with that value; a member without a description
        /// gives its name, a value that names no member gives the number.
        /// </summary>
        public static string GetEnumDescriptionFromIntValue(Type enumType, int value, ILocalizationManager localizationManager)
        {
            FieldInfo member = enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(field => Convert.ToInt32(field.GetValue(null)) == value);
            if (member == null)
            {
                return value.ToString();
            }

            var description = member.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? member.Name : localizationManager.Translate(description.Description);
        }

        /// <summary>Every member of the enum with its value and display text, in declaration order.</summary>
        public static List<EnumDescriptionWithIntValue> GetEnumDescriptionsListFromType(Type enumType, ILocalizationManager localizationManager)
        {
            return enumType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => Convert.ToInt32(field.GetValue(null)))
                .Distinct()
                .Select(value => new EnumDescriptionWithIntValue(value, GetEnumDescriptionFromIntValue(enumType, value, localizationManager)))
                .ToList();
        }
    }
}
