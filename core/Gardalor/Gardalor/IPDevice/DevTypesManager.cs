using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.IpDevices.Registration;
using Newtonsoft.Json;

namespace Gardalor.IPDevice
{
    /// <summary>
    /// The device models the program can connect, read once from the device types file beside the
    /// program (DeviceTypes.json: a list of DevType_RegInfo); a missing file leaves no models.
    /// </summary>
    public class DevTypesManager
    {
        public const string DeviceTypesFileName = "DeviceTypes.json";

        private static DevTypesManager _instance;

        public DevTypesManager(IEnumerable<DevType_RegInfo> devTypes)
        {
            DevTypes = devTypes.ToDictionary(devType => devType.Id);
        }

        public static DevTypesManager GetInstance()
        {
            return _instance ?? (_instance = new DevTypesManager(ReadDeviceTypesFile()));
        }

        /// <summary>Puts the program's device models in place of those read from the file.</summary>
        public static void SetInstance(DevTypesManager devTypesManager)
        {
            _instance = devTypesManager;
        }

        public Dictionary<Guid, DevType_RegInfo> DevTypes { get; }

        /// <summary>The models' ids by brand.</summary>
        public Dictionary<string, List<Guid>> SupportedDevTypes
        {
            get
            {
                return DevTypes.Values.GroupBy(devType => devType.DevTypeBrandName)
                    .ToDictionary(brand => brand.Key, brand => brand.Select(devType => devType.Id).ToList());
            }
        }

        private static IEnumerable<DevType_RegInfo> ReadDeviceTypesFile()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DeviceTypesFileName);
            if (!File.Exists(path))
            {
                return Enumerable.Empty<DevType_RegInfo>();
            }

            return JsonConvert.DeserializeObject<List<DevType_RegInfo>>(File.ReadAllText(path));
        }
    }
}
