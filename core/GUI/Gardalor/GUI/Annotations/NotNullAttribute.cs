using System;

namespace Gardalor.GUI.Annotations
{
    /// <summary>Marks a value that is never null (a code-analysis hint; it does nothing at run time).</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
