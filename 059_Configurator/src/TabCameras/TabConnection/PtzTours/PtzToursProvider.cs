using System.Collections.Generic;
using System.Linq;

namespace Configurator.TabCameras.TabConnection.PtzTours
{
    /// <summary>The PTZ tours of the camera features being edited.</summary>
    internal class PtzToursProvider : IPtzToursProvider
    {
        private readonly ICameraFeaturesSettings _cameraFeaturesSettings;

        public PtzToursProvider(ICameraFeaturesSettings cameraFeaturesSettings)
        {
            _cameraFeaturesSettings = cameraFeaturesSettings;
        }

        public IEnumerable<PtzTourVm> LoadTours()
        {
            return (_cameraFeaturesSettings.PtzTours ?? Enumerable.Empty<Gardalor.Tour.PtzTour>()).Select(tour => new PtzTourVm(tour)).ToList();
        }

        public void SaveTours(IEnumerable<PtzTourVm> tourVms)
        {
            _cameraFeaturesSettings.PtzTours = tourVms.Select(tourVm => tourVm.Tour).ToList();
        }
    }
}
