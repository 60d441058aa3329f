using System;

namespace Gardalor
{
    /// <summary>
    /// The key of the string table entry that names a plug-in class on screen.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginGUILocalizedNameAttribute : Attribute
    {
        public PluginGUILocalizedNameAttribute(string localizedNameKey)
        {
            LocalizedNameKey = localizedNameKey;
        }

        public string LocalizedNameKey { get; }
    }
}
