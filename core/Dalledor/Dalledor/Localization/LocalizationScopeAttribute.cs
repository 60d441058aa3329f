using System;

namespace Dalledor.Localization
{
    /// <summary>The localization scope of a type's texts.</summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class)]
    public sealed class LocalizationScopeAttribute : Attribute
    {
        public LocalizationScopeAttribute(string scope)
        {
            Scope = scope;
        }

        public string Scope { get; }
    }
}
