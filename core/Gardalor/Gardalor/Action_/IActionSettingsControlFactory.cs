namespace Gardalor.Action_
{
    /// <summary>Makes the control that edits an action's settings.</summary>
    public interface IActionSettingsControlFactory
    {
        /// <summary>The control, bound to the action; throws SettingsControlNotFoundException when the action has none.</summary>
        object CreateSettingsControlFor(IAction action);
    }
}
