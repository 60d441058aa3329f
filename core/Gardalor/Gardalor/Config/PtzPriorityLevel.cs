using System.ComponentModel;

namespace Gardalor.Config
{
    /// <summary>Whose PTZ control wins when several users steer one camera; Default: no priority set.</summary>
    public enum PtzPriorityLevel
    {
        Default,
        [Description("Configurator.PermissionsEditor.PtzPriorityLow")]
        Low,
        [Description("Configurator.PermissionsEditor.PtzPriorityMedium")]
        Medium,
        [Description("Configurator.PermissionsEditor.PtzPriorityHigh")]
        High
    }
}
