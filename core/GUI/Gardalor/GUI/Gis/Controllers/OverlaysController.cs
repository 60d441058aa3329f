using System;
using Gardalor.Gis;
using Gardalor.GUI.Gis.OverlaysProvider;

namespace Gardalor.GUI.Gis.Controllers
{
    /// <summary>Places objects on the provider's plan and takes them off, telling the views.</summary>
    public class OverlaysController : IOverlaysController
    {
        private readonly IOverlaysProvider _overlaysProvider;

        public OverlaysController(IOverlaysProvider overlaysProvider)
        {
            _overlaysProvider = overlaysProvider;
        }

        public event Action PlanChanged;

        public void AddObject(BaseObject gisObject)
        {
            _overlaysProvider.GisPlanModel.AddObject(gisObject);
            PlanChanged?.Invoke();
        }

        public void RemoveObject(Guid objectId)
        {
            if (_overlaysProvider.GisPlanModel.RemoveObject(objectId))
            {
                PlanChanged?.Invoke();
            }
        }
    }
}
