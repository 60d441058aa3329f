using System;

namespace Gardalor
{
    /// <summary>
    /// The name a plug-in class is shown under, when it has no localized one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginGUINameAttribute : Attribute
    {
        public PluginGUINameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
