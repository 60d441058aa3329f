using System;

namespace Gardalor.PluginUtils
{
    /// <summary>The analyst (by its id) a plug-in's analysis runs on top of.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequiredBaseAnalystAttribute : Attribute
    {
        public RequiredBaseAnalystAttribute(string analystId)
        {
            AnalystId = new Guid(analystId);
        }

        public Guid AnalystId { get; }
    }
}
