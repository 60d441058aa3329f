using System;
using Gardalor.GUI.Reports;

namespace Gardalor
{
    /// <summary>
    /// The client's screens a plug-in may open.
    /// </summary>
    public interface IPluginInteractionController
    {
        /// <summary>
        /// Opens the client's reports on the plug-in's report, with the settings it starts from (null: its defaults).
        /// </summary>
        void OpenReports(Guid pluginId, IPluginReportSettings pluginReportSettings);

        /// <summary>
        /// Exports the channel's archive around the moment (UTC) into a video file.
        /// </summary>
        void ExportArchive(DateTime time, Guid channelId);
    }
}
