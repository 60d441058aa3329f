using System;
using System.ComponentModel;
using System.Reflection;

namespace Gardalor
{
    public static class EnumExtensions
    {
        /// <summary>The member's Description text as written (a string key where the enum names one), else the member name.</summary>
        public static string GetDescription(this Enum value)
        {
            DescriptionAttribute description = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? value.ToString() : description.Description;
        }
    }
}
