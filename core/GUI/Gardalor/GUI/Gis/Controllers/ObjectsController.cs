using Gardalor.GUI.Gis.GMapAdapter;
using Gardalor.GUI.Gis.OverlaysProvider;
using Gardalor.GUI.Gis.StateManager;
using Gardalor.GUI.Gis.UIServices.Factory;
using Gardalor.GUI.Gis.UIServices.Finder;

namespace Gardalor.GUI.Gis.Controllers
{
    /// <summary>Keeps the map's drawn objects in step with the plan.</summary>
    public class ObjectsController
    {
        public ObjectsController(IGMapAdapter gMapAdapter, GisPlanModel gisPlanModel, SelectorController selectorController,
            ObjectsFinder objectsFinder, ObjectsFactoryFlyweight objectsFactory, EventsManager eventsManager)
        {
            MapAdapter = gMapAdapter;
            GisPlanModel = gisPlanModel;
            SelectorController = selectorController;
            ObjectsFinder = objectsFinder;
            ObjectsFactory = objectsFactory;
            EventsManager = eventsManager;
        }

        public IGMapAdapter MapAdapter { get; }

        public GisPlanModel GisPlanModel { get; }

        public SelectorController SelectorController { get; }

        public ObjectsFinder ObjectsFinder { get; }

        public ObjectsFactoryFlyweight ObjectsFactory { get; }

        public EventsManager EventsManager { get; }
    }
}
