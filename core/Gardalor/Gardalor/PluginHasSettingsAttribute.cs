using System;

namespace Gardalor
{
    /// <summary>
    /// Marks a plug-in class (event processor, its configurator) that has a settings dialog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginHasSettingsAttribute : Attribute
    {
    }
}
