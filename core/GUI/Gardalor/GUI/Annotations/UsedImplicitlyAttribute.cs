using System;

namespace Gardalor.GUI.Annotations
{
    /// <summary>Marks a member used without a visible caller, set by reflection say (a code-analysis hint).</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
