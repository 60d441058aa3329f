using System;

namespace Gardalor.GUI.Gis.Controllers
{
    /// <summary>The object selected on the map.</summary>
    public class SelectorController
    {
        public event Action<Guid> SelectionChanged;

        public Guid SelectedObjectId { get; private set; }

        public void Select(Guid objectId)
        {
            SelectedObjectId = objectId;
            SelectionChanged?.Invoke(objectId);
        }
    }
}
