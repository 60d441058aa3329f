using System;

namespace Dalledor.Localization
{
    /// <summary>The string id of an enum value, within its type's <see cref="LocalizationScopeAttribute"/>.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringIdAttribute : Attribute
    {
        public StringIdAttribute(string stringId)
        {
            StringId = stringId;
        }

        public string StringId { get; }
    }
}
