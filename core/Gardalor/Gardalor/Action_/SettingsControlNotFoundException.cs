using System;

namespace Gardalor.Action_
{
    /// <summary>No settings control is registered for the action's type.</summary>
    public class SettingsControlNotFoundException : Exception
    {
        public SettingsControlNotFoundException(Type actionType)
            : base("No settings control is registered for " + actionType.FullName + ".")
        {
        }
    }
}
