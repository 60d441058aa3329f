namespace Gardalor.GUI.Reports
{
    /// <summary>
    /// The settings a plug-in's report is opened with (a filter chosen elsewhere in the plug-in).
    /// Kept in the core assembly because the plug-in tool set's interaction controller takes it.
    /// </summary>
    public interface IPluginReportSettings
    {
    }
}
