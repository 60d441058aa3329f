using System;

namespace Gardalor.GUI.Action_
{
    /// <summary>
    /// Marks a control as the settings panel of an action type (a plug-in's external action, for one);
    /// ActionSettingsControlFactory finds it by this attribute and binds it to the action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class RegisterSettingsControlAttribute : Attribute
    {
        public RegisterSettingsControlAttribute(Type actionType)
        {
            ActionType = actionType ?? throw new ArgumentNullException(nameof(actionType));
        }

        /// <summary>The action type whose settings the control edits.</summary>
        public Type ActionType { get; }
    }
}
