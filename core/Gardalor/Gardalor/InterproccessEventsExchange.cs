using System;
using System.IO;
using Newtonsoft.Json;

namespace Gardalor
{
    /// <summary>
    /// Passes notices between the program's processes through a shared file in the common application
    /// data folder: SendEvent writes the notice, ReceiveEvent reads and removes it.
    /// </summary>
    public class InterproccessEventsExchange
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };
        private readonly string _filePath;
        private System.Threading.Timer _listenTimer;

        /// <summary>Raised for each notice received while listening (StartListen), on a pool thread.</summary>
        public event EventHandler<EventArg<InterprocessEventBase>> EventReceived;

        public InterproccessEventsExchange(string fileName)
        {
            string folder = Environment.GetEnvironmentVariable("GARDALOR_EXCHANGE_DIR")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardalor");
            _filePath = Path.Combine(folder, fileName);
        }

        /// <summary>Exchanges through the file of the given name in the provider's folder.</summary>
        public InterproccessEventsExchange(IpcExchangePathProvider pathProvider, string fileName)
        {
            _filePath = Path.Combine(pathProvider.ExchangeFolder, fileName);
        }

        public void SendEvent(object notice)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            File.WriteAllText(_filePath, JsonConvert.SerializeObject(notice, typeof(object), Settings));
        }

        /// <summary>Looks for a notice every half second and raises EventReceived with it; createDirecory makes the exchange folder first.</summary>
        public void StartListen(bool createDirecory = true)
        {
            if (createDirecory)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            }
            _listenTimer = new System.Threading.Timer(_ => ReceiveAndRaise(), null, 0, 500);
        }

        public void StopListen()
        {
            _listenTimer?.Dispose();
            _listenTimer = null;
        }

        private void ReceiveAndRaise()
        {
            try
            {
                if (ReceiveEvent() is InterprocessEventBase notice)
                {
                    EventReceived?.Invoke(this, new EventArg<InterprocessEventBase>(notice));
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>The notice sent last, or null; it is removed.</summary>
        public object ReceiveEvent()
        {
            if (!File.Exists(_filePath))
            {
                return null;
            }
            string json = File.ReadAllText(_filePath);
            File.Delete(_filePath);
            return JsonConvert.DeserializeObject(json, Settings);
        }
    }
}
