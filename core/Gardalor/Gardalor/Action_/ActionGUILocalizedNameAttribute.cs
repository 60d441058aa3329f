using System;

namespace Gardalor.Action_
{
    /// <summary>The localization key of an action's name, shown to the user.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ActionGUILocalizedNameAttribute : Attribute
    {
        public ActionGUILocalizedNameAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
