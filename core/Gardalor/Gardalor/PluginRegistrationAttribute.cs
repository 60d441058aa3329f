using System;

namespace Gardalor
{
    /// <summary>
    /// Marks a plug-in class that its plug-in's Initialize registers with the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginRegistrationAttribute : Attribute
    {
    }
}
