using System;

namespace Gardalor.PluginUtils
{
    /// <summary>Marks a plug-in whose settings must be set before it runs on a channel.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginHasRequiredSettingsAttribute : Attribute
    {
    }
}
