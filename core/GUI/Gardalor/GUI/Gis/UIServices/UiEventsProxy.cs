using System;

namespace Gardalor.GUI.GIS.UIServices
{
    /// <summary>Passes the map's clicks on objects to whoever listens.</summary>
    public class UiEventsProxy
    {
        public event Action<Guid> ObjectClicked;

        public void RaiseObjectClicked(Guid objectId)
        {
            ObjectClicked?.Invoke(objectId);
        }
    }
}
