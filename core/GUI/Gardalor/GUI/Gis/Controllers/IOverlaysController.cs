using System;
using Gardalor.Gis;

namespace Gardalor.GUI.Gis.Controllers
{
    /// <summary>Places objects on the plan and takes them off.</summary>
    public interface IOverlaysController
    {
        event Action PlanChanged;

        void AddObject(BaseObject gisObject);

        void RemoveObject(Guid objectId);
    }
}
