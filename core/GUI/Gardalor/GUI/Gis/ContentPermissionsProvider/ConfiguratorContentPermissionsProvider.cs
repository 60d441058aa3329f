namespace Gardalor.GUI.Gis.ContentPermissionsProvider
{
    /// <summary>The configurator edits the map: every object may be placed, moved and removed.</summary>
    public class ConfiguratorContentPermissionsProvider : IContentPermissionsProvider
    {
        public bool CanEditPlan => true;
    }
}
