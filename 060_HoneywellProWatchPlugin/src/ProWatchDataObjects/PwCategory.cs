using System.ComponentModel;

namespace HoneywellProWatchPlugin.ProWatchDataObjects
{
    /// <summary>The kind of hardware an event comes from; 0 is none.</summary>
    internal enum PwCategory
    {
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.None")]
        None = 0,
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.Panel")]
        Panel = 1,
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.Door")]
        Door = 2,
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.Reader")]
        Reader = 3,
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.Input")]
        Input = 4,
        [Description("Plugins.Integration.HoneywellProWatch.HardwareTypes.Output")]
        Output = 5
    }
}
