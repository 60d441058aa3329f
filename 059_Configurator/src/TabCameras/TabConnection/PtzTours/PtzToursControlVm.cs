using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras.TabConnection.PtzTours
{
    /// <summary>The PTZ tours dialog: the camera's tours, saved back on OK.</summary>
    internal class PtzToursControlVm : ViewModelWithOkCancelOptions
    {
        private readonly IPtzToursProvider _provider;

        public PtzToursControlVm(IPtzToursProvider provider)
            : base(Localization.Strings.Configurator.ToursControl.WindowTitle, string.Empty)
        {
            _provider = provider;
            Tours = new ObservableCollection<PtzTourVm>(provider.LoadTours());
        }

        public ObservableCollection<PtzTourVm> Tours { get; }

        protected override Task<bool> TryProcessOkAsync()
        {
            _provider.SaveTours(Tours);
            return base.TryProcessOkAsync();
        }
    }
}
