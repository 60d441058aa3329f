using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Gardalor.MobilePush
{
    /// <summary>
    /// The mobile devices registered on this server for push messages, kept in the data folder
    /// (MobilePushDevices.json); a device is known by its push token.
    /// </summary>
    public class MobilePushDeviceService : IService, IMobilePushDeviceService
    {
        private readonly object _sync = new object();

        private static string DevicesFile
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "MobilePushDevices.json"); }
        }

        public IEnumerable<MobilePushDeviceInfo> Devices
        {
            get
            {
                lock (_sync)
                {
                    return Read();
                }
            }
        }

        public bool AddDevice(MobilePushDeviceInfo pushInfo)
        {
            lock (_sync)
            {
                List<MobilePushDeviceInfo> devices = Read();
                if (devices.Any(device => device.Token == pushInfo.Token))
                {
                    return false;
                }
                devices.Add(pushInfo);
                Write(devices);
                return true;
            }
        }

        public bool RemoveDevice(MobilePushDeviceInfo pushInfo)
        {
            lock (_sync)
            {
                List<MobilePushDeviceInfo> devices = Read();
                if (devices.RemoveAll(device => device.Token == pushInfo.Token) == 0)
                {
                    return false;
                }
                Write(devices);
                return true;
            }
        }

        public bool HasDevice(MobilePushDeviceInfo pushInfo)
        {
            return Devices.Any(device => device.Token == pushInfo.Token);
        }

        private static List<MobilePushDeviceInfo> Read()
        {
            return File.Exists(DevicesFile)
                ? JsonConvert.DeserializeObject<List<MobilePushDeviceInfo>>(File.ReadAllText(DevicesFile))
                : new List<MobilePushDeviceInfo>();
        }

        private static void Write(List<MobilePushDeviceInfo> devices)
        {
            Directory.CreateDirectory(AppDataPaths.DataFolder);
            File.WriteAllText(DevicesFile, JsonConvert.SerializeObject(devices, Formatting.Indented));
        }
    }
}
