namespace Gardalor.GUI.Gis.ContentPermissionsProvider
{
    /// <summary>What the user may do with the map.</summary>
    public interface IContentPermissionsProvider
    {
        /// <summary>True when the user may place, move and remove objects.</summary>
        bool CanEditPlan { get; }
    }
}
