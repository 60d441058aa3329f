using System;

namespace GUISDK.GuiEngine
{
    /// <summary>Names the view (a WPF control type) a view model is shown in.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ViewAttribute : Attribute
    {
        public ViewAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; }
    }
}
