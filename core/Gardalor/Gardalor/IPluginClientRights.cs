namespace Gardalor
{
    /// <summary>
    /// What the signed-in user may do with a plug-in's client side.
    /// </summary>
    public interface IPluginClientRights
    {
        /// <summary>Whether the user may open the plug-ins' databases (car, face...).</summary>
        bool CanUseDatabase { get; }

        /// <summary>Whether the user may change the analyst plug-ins' data in the client.</summary>
        bool CanAccessEditingAnalystPluginsInClient { get; }

        /// <summary>Whether the user may build reports.</summary>
        bool CanUseReports { get; }
    }
}
