using System;

namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// The localization key of a report's name, shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ReportLocalizedNameAttribute : Attribute
    {
        public ReportLocalizedNameAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
