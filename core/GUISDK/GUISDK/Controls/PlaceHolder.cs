using System.Windows.Controls;

namespace GUISDK.Controls
{
    /// <summary>The hint a page shows in place of content it has none of yet.</summary>
    public class PlaceHolder : ContentControl
    {
    }
}
