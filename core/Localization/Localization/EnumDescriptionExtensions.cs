using System;
using System.ComponentModel;
using System.Reflection;

namespace Localization
{
    /// <summary>
    /// Enum members carry the string-table key of their display text in a Description attribute.
    /// </summary>
    public static class EnumDescriptionExtensions
    {
        /// <summary>
        /// The text of the member's Description key; the member name when it has no Description.
        /// </summary>
        public static string GetLocalizedDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description == null ? value.ToString() : LocalizationManager.Instance.Translate(description.Description);
        }
    }
}
