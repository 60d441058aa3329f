using System.ComponentModel;

namespace Gardalor.Config
{
    /// <summary>What a group may do with archive episodes.</summary>
    public enum ArchiveEpisodesAccessLevel
    {
        [Description("Configurator.PermissionsEditor.ArchiveEpisodesViewOnly")]
        ViewOnly,
        [Description("Configurator.PermissionsEditor.ArchiveEpisodesViewAndEdit")]
        ViewAndEdit
    }
}
