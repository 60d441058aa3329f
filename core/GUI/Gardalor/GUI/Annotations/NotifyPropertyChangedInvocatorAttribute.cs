using System;

namespace Gardalor.GUI.Annotations
{
    /// <summary>Marks the method that raises PropertyChanged (a code-analysis hint; it does nothing at run time).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
