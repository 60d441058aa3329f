using Gardalor.Tour;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabConnection.PtzTours
{
    /// <summary>A PTZ tour as the tours dialog edits it.</summary>
    internal class PtzTourVm : BaseViewModel
    {
        public PtzTourVm(PtzTour tour)
        {
            Tour = tour;
        }

        public PtzTour Tour { get; }

        public string Name
        {
            get => Tour.Name;
            set
            {
                Tour.Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
    }
}
