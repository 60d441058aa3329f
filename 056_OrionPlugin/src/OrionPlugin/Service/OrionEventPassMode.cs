using System.ComponentModel;

namespace OrionPlugin.Service
{
    /// <summary>
    /// The direction a person asked to pass in at an access point.
    /// </summary>
    public enum OrionEventPassMode
    {
        [Description("Plugins.Integration.Orion.PassMode.None")]
        None = 0,

        [Description("Plugins.Integration.Orion.PassMode.Entry")]
        Entry = 1,

        [Description("Plugins.Integration.Orion.PassMode.Exit")]
        Exit = 2
    }
}
