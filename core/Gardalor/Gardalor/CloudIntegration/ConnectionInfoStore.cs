using System.IO;
using Gardalor.CloudIntegration.DataTransferObjects;
using Newtonsoft.Json;

namespace Gardalor.CloudIntegration
{
    /// <summary>Keeps the last cloud connection information, in memory and in a file.</summary>
    public class ConnectionInfoStore
    {
        private readonly string _filePath;

        public ConnectionInfoStore(string filePath)
        {
            _filePath = filePath;
        }

        public CloudUserConnectionInformation ConnectionInformation { get; private set; }

        public void SaveConnectionInformation(CloudUserConnectionInformation connectionInformation)
        {
            ConnectionInformation = connectionInformation;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            File.WriteAllText(_filePath, JsonConvert.SerializeObject(connectionInformation));
        }
    }
}
