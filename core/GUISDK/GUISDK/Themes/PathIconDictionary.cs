using System.Windows;
using System.Windows.Media;

namespace GUISDK.Themes
{
    /// <summary>
    /// The theme's vector icons, picked by name: an icon is a Geometry resource of that name in the
    /// application's resources; a name with no such resource gives an empty one.
    /// </summary>
    public static class PathIconDictionary
    {
        public static PathGeometry GetTemplateByName(string name)
        {
            var geometry = Application.Current?.TryFindResource(name) as Geometry;
            return geometry == null ? new PathGeometry() : PathGeometry.CreateFromGeometry(geometry);
        }
    }
}
