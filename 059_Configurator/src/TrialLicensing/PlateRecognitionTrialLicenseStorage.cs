using System;
using System.Collections.Generic;
using System.IO;
using Gardalor;
using Gardalor.ClientServer;
using Newtonsoft.Json;

namespace Configurator.TrialLicensing
{
    /// <summary>
    /// The plate recognition trial licences of the servers, by server id: kept in a file of the
    /// configurator's data folder, read into memory by Load (the background updater does it at start).
    /// </summary>
    internal class PlateRecognitionTrialLicenseStorage : IPlateRecognitionTrialLicenseStorage
    {
        private readonly string _file = Path.Combine(AppDataPaths.DataFolder, "PlateRecognitionTrialLicenses.json");
        private Dictionary<Guid, PlateRecognitionLicenseInfo> _licenses = new Dictionary<Guid, PlateRecognitionLicenseInfo>();

        public bool TryGetTrialLicense(Guid serverId, out PlateRecognitionLicenseInfo licenseInfo)
        {
            lock (_file)
            {
                return _licenses.TryGetValue(serverId, out licenseInfo);
            }
        }

        public void SaveTrialLicense(Guid serverId, PlateRecognitionLicenseInfo licenseInfo)
        {
            lock (_file)
            {
                _licenses[serverId] = licenseInfo;
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                File.WriteAllText(_file, JsonConvert.SerializeObject(_licenses));
            }
        }

        public void Load()
        {
            lock (_file)
            {
                if (File.Exists(_file))
                {
                    _licenses = JsonConvert.DeserializeObject<Dictionary<Guid, PlateRecognitionLicenseInfo>>(File.ReadAllText(_file)) ?? _licenses;
                }
            }
        }
    }
}
