using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;

namespace Configurator.TrialLicensing
{
    /// <summary>Reads the kept trial licences into the storage off the UI thread, once per connection; Dispose stops a read not yet started.</summary>
    internal class PlateRecognitionTrialLicenseBackgroundUpdater : IPlateRecognitionTrialLicenseBackgroundUpdater
    {
        private readonly IMultiServerConfigReader _multiServerConfigReader;
        private readonly IPlateRecognitionTrialLicenseStorage _storage;
        private readonly CancellationTokenSource _cancellation = new CancellationTokenSource();

        public PlateRecognitionTrialLicenseBackgroundUpdater(IMultiServerConfigReader multiServerConfigReader, IPlateRecognitionTrialLicenseStorage storage)
        {
            _multiServerConfigReader = multiServerConfigReader;
            _storage = storage;
        }

        public void UpdateInBackground()
        {
            if (_storage is PlateRecognitionTrialLicenseStorage storage)
            {
                Task.Run(() => storage.Load(), _cancellation.Token);
            }
        }

        public void Dispose()
        {
            _cancellation.Cancel();
            _cancellation.Dispose();
        }
    }
}
