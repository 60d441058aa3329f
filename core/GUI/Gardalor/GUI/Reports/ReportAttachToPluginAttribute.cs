using System;

namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// The plug-in (analyst) whose report this is: the client offers it where that plug-in works.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ReportAttachToPluginAttribute : Attribute
    {
        public ReportAttachToPluginAttribute(string pluginId)
        {
            PluginId = Guid.Parse(pluginId);
        }

        public Guid PluginId { get; }
    }
}
